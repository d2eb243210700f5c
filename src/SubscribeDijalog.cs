/*
 * Runs a subscribe dialog. Each enable plays sound 47, marks a dialog as open and stores
 * emailSubscribe in PlayerPrefs before the player answers. Escape without a Chartboost overlay,
 * the close button and OK all do the same thing: close dialogs through KontrolaDijaloga and open
 * the coin shop through KontrolaProtokaKrozEkrane. Disabling clears the open-dialog flag and sets
 * time scale to 1.
 */
using UnityEngine;

public class SubscribeDijalog : MonoBehaviour
{
	public SubscribeDijalog()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		this.kojiZvuk.PustiZvuk(47);
		KontrolaDijaloga.upaljenDijalog = true;
		PlayerPrefs.SetString("emailSubscribe", "ss");
	}

	private void OnDisable()
	{
		// Time scale is reset here even though OnEnable never changes it, so leaving this dialog
		// also unfreezes time frozen by anything else.
		Time.timeScale = 1f;
		KontrolaDijaloga.upaljenDijalog = false;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				// GameObject.Find returns null when no active object has this name, so the lookup
				// is checked before the message is sent.
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				this.kontrolaDijaloga.UgasiDijaloge();
				this.kontrolaProtoka.UpaliShopZaCoins();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.AnimacijaDugmeta(this.rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == rez)
			{
				this.KlikNa2DObjekat(rez);
			}
			this.AnimacijaDugmeta(this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		this.kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeSubscribeDijalog")
		{
			this.kontrolaDijaloga.UgasiDijaloge();
			this.kontrolaProtoka.UpaliShopZaCoins();
		}
		else if (imeObjekta == "OKDugme")
		{
			this.kontrolaDijaloga.UgasiDijaloge();
			this.kontrolaProtoka.UpaliShopZaCoins();
		}
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public Camera HudCamera;

	private string rez2dKamera;

	public ZvuciSve kojiZvuk;

	public KontrolaDijaloga kontrolaDijaloga;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	private string pom = string.Empty;
}
