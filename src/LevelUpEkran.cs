/*
 * Shows a screen that, on enable, calls PrekiniMazenjeZbogLevelUp, hides the two bubble objects,
 * plays sound 4 after 0.2 seconds and ignores clicks for 4 seconds. The first release after that
 * sends Reklame "LevelUp" to Komunikacija and returns to the previous room. It then calls Zagrljaj
 * unless spavaTrenutno is set, and finally calls OmoguciPovecanjeLevela.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour
{
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public LevelKontroler levelKontrola;

	private bool mozeKlik;

	public DnevnaSoba dnevnaSoba;

	public ZvuciSve kojiZvuk;

	void OnEnable ()
	{
		dnevnaSoba.PrekiniMazenjeZbogLevelUp();
		if(GameObject.Find("MiniGamesBubble") != null)
		{
			GameObject.Find("MiniGamesBubble").SetActive(false);
		}
		if(GameObject.Find("KasetifonBubble") != null)
		{
			GameObject.Find("KasetifonBubble").SetActive(false);
		}
		 StartCoroutine("PustiZvuk");
		// Reset on every enable, so each showing of the screen gets its own 4-second delay.
		mozeKlik = false;
		Invoke("OmoguciKlik", 4f);
	}

	IEnumerator PustiZvuk()
	{
		yield return new WaitForSeconds(0.2f);
		kojiZvuk.PustiZvuk(4);
	}

	private void OmoguciKlik()
	{
		Debug.Log("sad moze");
		mozeKlik = true;
	}

	void Update()
	{
		if(Input.GetMouseButtonUp(0) && mozeKlik)
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("Reklame", "LevelUp");
			}
			if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
			kojiZvuk.PustiZvuk(0);

			if(!EnergyKontroler.spavaTrenutno)
			{
				kontrolaAnimacija.Zagrljaj();
			}
			levelKontrola.OmoguciPovecanjeLevela();
		}
	}

}
