/*
 * Offers an energy potion when the player is too tired. On enable it loads the
 * kolicinaNamirnicaPotions array and shows slot 0 as the potion count; on disable it writes the
 * array back. Pressing the potion button with stock above zero spends one, sends
 * PopioPotionEnergijaSpavanje to EnergyKontroler, closes the dialog and starts the star effect.
 * With no potions left it opens the fridge screen instead.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour
{
	public ToTiredDijalog()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		KontrolaDijaloga.upaljenDijalog = true;
		this.kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		this.brojPotionaText.text = this.kolicinaNamirnicaPotions[0].ToString();
	}

	private void OnDisable()
	{
		KontrolaDijaloga.upaljenDijalog = false;
		// The array is saved on every close, even when nothing changed.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", this.kolicinaNamirnicaPotions);
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				base.gameObject.SetActive(false);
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
		if (imeObjekta == "xDugmeToTired")
		{
			this.kojiZvuk.PustiZvuk(0);
			base.gameObject.SetActive(false);
		}
		else if (imeObjekta == "PotionDugme")
		{
			Debug.Log("popij potion");
			if (this.kolicinaNamirnicaPotions[0] > 0)
			{
				this.kojiZvuk.PustiZvuk(17);
				Debug.Log("popij");
				// The count drops before SetActive(false), so OnDisable saves the new value; for
				// example, 3 potions are stored as 2.
				this.kolicinaNamirnicaPotions[0]--;
				GameObject.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanje");
				base.gameObject.SetActive(false);
				// The star effect is turned on after this dialog is deactivated, so if it sat
				// under this object it would stay inactive in the hierarchy.
				this.zvezdice.SetActive(true);
			}
			else
			{
				this.kojiZvuk.PustiZvuk(0);
				// Fridge 6 is the potions fridge.
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 6);
				base.gameObject.SetActive(false);
			}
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

	public TextMesh brojPotionaText;

	public static bool zaMiniGames = false;

	public static bool izHowToPlay;

	public ZvuciSve kojiZvuk;

	public GameObject zvezdice;

	private int[] kolicinaNamirnicaPotions = new int[4];

	private string pom = string.Empty;
}
