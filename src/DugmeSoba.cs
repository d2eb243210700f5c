/*
 * Draws an energy gauge from a value between 0 and 100: a percentage text, a gradient color on
 * both bars, and a bar slid vertically. Below 3, a red overlay replaces the particle effect. The
 * overlay is told to go out once the value climbs back to 3 or more.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour {

	public TextMesh energijaText;
    public GameObject particle;
	public GameObject crvenoSve;
	public Gradient gradColor;
	public Transform progressGame;

	public SpriteRenderer bojaProgress1;
	public SpriteRenderer bojaProgress2;
	// Use this for initialization
	void Start () {
		
	}

    //prog je od 0-100
    public void PodesiProgress(float prog)
    {
		if (prog < 3f) 
		{
			if(!crvenoSve.activeInHierarchy)
			{
				crvenoSve.SetActive(true);
                particle.SetActive(false);
			}
		}
		else
		{
			if(crvenoSve.activeInHierarchy)
			{
				crvenoSve.SendMessage("UgasiSe");
                particle.SetActive(true);
            }
		}
        int intEnergija = Mathf.RoundToInt(prog);
        if(energijaText.text != intEnergija.ToString() + "%")
        {
            energijaText.text = intEnergija.ToString() + "%";
        }
        
        // The position is linear in prog: 0 puts the bar at y -0.836, 50 at -0.452 and 100 at
        // -0.068.
        float offset = (0.00768f * prog) - 0.836f;
        bojaProgress1.color = gradColor.Evaluate(prog / 100f);
        bojaProgress2.color = gradColor.Evaluate(prog / 100f);
        progressGame.localPosition = new Vector3(0, offset, 0);
    }
}
