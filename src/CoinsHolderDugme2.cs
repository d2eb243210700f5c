/*
 * Uses the same badge layout as the other coin holders, but with finer brackets: one-digit and
 * two-digit counts share grafika1 and differ only in the text offset. It starts from the saved
 * balance (100 by default) on enable. It lays the badge out again whenever
 * CoinsKontroler.brojKoina moves away from the last value applied.
 */
using UnityEngine;

public class CoinsHolderDugme2 : MonoBehaviour {


    public TextMesh brojCoinaTxt;
    public GameObject grafika1, grafika2, grafika3, grafika4;

    private int trenutnibrojCoina;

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

        // Example: 7 gives x 0.117 and 42 gives x 0.182, both on grafika1. Negative counts skip
        // every bracket and reach the final else.
        if (brojCoina >= 0 && brojCoina < 10)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.117f, 0f, 0f);
        }
        else if (brojCoina > 9 && brojCoina < 100)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.182f, 0f, 0f);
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
        // Comparing against the cached value keeps the layout from being redone every frame while
        // the balance is steady.
        if (trenutnibrojCoina != CoinsKontroler.brojKoina)
        {
            trenutnibrojCoina = CoinsKontroler.brojKoina;
            PodesiVelicinuDugmeta(CoinsKontroler.brojKoina);
        }
        else
        {

        }
    }
}
