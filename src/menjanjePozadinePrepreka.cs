/*
 * Recolors every obstacle found by four tags so it fades together with the camera background. It
 * caches the objects once in Start. While menjanjePozadineKamere.menjanjebojePrepreka is set, it
 * lerps each renderer's material color between the two colors picked by that class's static
 * counters. It clears the flag when its own fade reaches the end.
 */
using UnityEngine;

public class menjanjePozadinePrepreka : MonoBehaviour {

    public Color[] boja;
    
    private GameObject[] SvePreprekeLevoDesno;
    private GameObject[] SvePreprekeGore;
    private GameObject[] SvePreprekeDole;
    private GameObject[] SvePreprekeOstale;

    private float t = 0.0f;
    private float duration = 1f;
    
    int brojac1 = 1;
    
    int brojac = 0;
    // Use this for initialization
    void Start () {

        // The lookup happens only here, so objects that gain these tags or spawn after Start are
        // not recolored.
        SvePreprekeLevoDesno = GameObject.FindGameObjectsWithTag("prepreka");
        SvePreprekeGore = GameObject.FindGameObjectsWithTag("gore");
        SvePreprekeDole = GameObject.FindGameObjectsWithTag("dole");
        SvePreprekeOstale = GameObject.FindGameObjectsWithTag("ostaleprepreke");
    }
	
	// Update is called once per frame
	void Update () {

        if(menjanjePozadineKamere. menjanjebojePrepreka==true)
        {
            for (int i =0; i < SvePreprekeLevoDesno.Length;i++)
            {
                // This indexes this script's own boja with the camera script's counters, so it
                // needs at least 25 entries. Obstacles match the background only if both arrays
                // hold the same colors.
                SvePreprekeLevoDesno[i].GetComponent<Renderer>().material.color= Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            for (int i = 0; i < SvePreprekeGore.Length; i++)
            {
                SvePreprekeGore[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            for (int i = 0; i < SvePreprekeDole.Length; i++)
            {
                SvePreprekeDole[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            for (int i = 0; i < SvePreprekeOstale.Length; i++)
            {
                SvePreprekeOstale[i].GetComponent<Renderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
            }
            // t runs from 0 to 1 over duration seconds, the same rate as the camera fade, so both
            // take about one second.
            if (t < 1f)
            {
                t += Time.deltaTime / duration;
            }
            else
            {
                // Clearing the shared flag stops the obstacle fade until PromeniBojuPozadine sets
                // it again. Resetting t makes the next fade start from the first color.
                menjanjePozadineKamere.menjanjebojePrepreka  = false;
                t = 0;
            }
        }
        
	}
}
