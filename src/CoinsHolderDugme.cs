/*
 * Sizes a coin badge to fit the balance by showing one of four backgrounds and shifting the text
 * to match. OnEnable lays it out from the saved balance, or 100 if none is stored. Update then
 * follows CoinsKontroler.brojKoina and redoes the layout only on frames where that value differs
 * from the last one applied.
 */
using UnityEngine;

public class CoinsHolderDugme : MonoBehaviour {


    public TextMesh brojCoinaTxt;
    public GameObject grafika1, grafika2, grafika3,grafika4;

    private int trenutnibrojCoina;

    void OnEnable()
    {
        int brojCoina = PlayerPrefs.GetInt("brojKoina", 100);
        PodesiVelicinuDugmeta(brojCoina);
        trenutnibrojCoina = brojCoina;
    }

    /// <summary>
    /// brojCoina is the coin count itself, not a digit count; exactly one badge
    /// graphic is active after each call.
    /// </summary>
    public void PodesiVelicinuDugmeta(int brojCoina)
    {
        grafika1.SetActive(false);
        grafika2.SetActive(false);
        grafika3.SetActive(false);
        grafika4.SetActive(false);

        // Example: 250 misses the first bracket and takes the second, which shows grafika2 with
        // the text at x 0.086.
        if (brojCoina >= 0 && brojCoina < 100)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.057f, 0f, 0f);
        }
        else if (brojCoina > 99 && brojCoina < 1000)
        {
            grafika2.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.086f, 0f, 0f);
        }
        else if (brojCoina > 999 && brojCoina < 10000)
        {
            grafika3.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.14f, 0f, 0f);
        }
        else {
            grafika4.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.235f, 0f, 0f);

        }
    }




    // Update is called once per frame
    void Update ()
    {
	    if(trenutnibrojCoina != CoinsKontroler.brojKoina)
        {
            trenutnibrojCoina = CoinsKontroler.brojKoina;
            PodesiVelicinuDugmeta(CoinsKontroler.brojKoina);
        }else
        {

        }
	}
}
