/*
 * While the piano screen is enabled, a coin shows every 15 seconds for 0.7 s. It then grants 5
 * coins and 5 living-room energy and spawns a star effect. Disabling cancels the timer and hides
 * the coin.
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour
{
    public Transform SlonceModel;
    public EnergyKontroler energija;

    public GameObject novcic;
    public GameObject zvezdiceEfekat;

    public ZvuciSve kojiZvuk;

    void OnEnable()
    {
        kojiZvuk.ZaustaviZvuk();
        SlonceModel.position = PozicijeSlonceta.PozDnevnaSoba;
        InvokeRepeating("DodajNovcice", 15f, 15f);
    }

    void OnDisable()
    {
        CancelInvoke("DodajNovcice");
        if (novcic != null)
        {
            novcic.SetActive(false);
        }
    }
    void DodajNovcice()
    {
        StartCoroutine("DajNovcic", 0.7f);
    }

    IEnumerator DajNovcic(float time)
    {
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(3);
        yield return new WaitForSeconds(time);
        Object.Instantiate(zvezdiceEfekat);
        novcic.SetActive(false);
        // Coins and energy are credited only after the wait, as the coin hides.
        CoinsKontroler.brojKoina += 5;
        energija.DodajEnergijuDnevna(5);
    }
}
