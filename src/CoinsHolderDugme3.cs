/*
 * Lays out a coin badge once, when it is enabled, from the saved balance (100 if none is stored),
 * choosing one of four backgrounds and a text offset by digit count. Update is empty, so the badge
 * keeps that layout while enabled unless PodesiVelicinuDugmeta is called from elsewhere.
 */
using UnityEngine;

public class CoinsHolderDugme3 : MonoBehaviour {


    public TextMesh brojCoinaTxt;
    public GameObject grafika1, grafika2, grafika3, grafika4;

    private int trenutnibrojCoina;
    private float vremePromene = 1f;

    void OnEnable()
    {
        int brojCoina = PlayerPrefs.GetInt("brojKoina", 100);
        PodesiVelicinuDugmeta(brojCoina);
        trenutnibrojCoina = brojCoina;
    }

    public void PodesiVelicinuDugmeta(int brojCoina)
    {
        grafika1.SetActive(false);
        grafika2.SetActive(false);
        grafika3.SetActive(false);
        grafika4.SetActive(false);

        // Counts from 0 to 99 all end up with grafika1 at x 0.192. From 100 up, the offset grows
        // with each extra digit, and negative counts fall through to grafika4.
        if (brojCoina >= 0 && brojCoina < 10)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.192f, 0f, 0f);
        }
        else if (brojCoina > 9 && brojCoina < 100)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.192f, 0f, 0f);
        }
        else if (brojCoina > 99 && brojCoina < 1000)
        {
            grafika2.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.281f, 0f, 0f);
        }
        else if (brojCoina > 999 && brojCoina < 10000)
        {
            grafika3.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.418f, 0f, 0f);
        }
        else
        {
            grafika4.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.588f, 0f, 0f);

        }
    }




    // Update is called once per frame
    void Update()
    {
       
    }
}
