/*
 * Runs the credits screen by mouse. A press raycasts from the HUD camera, remembers the name of
 * the object it hit and starts that object's pressed animation. The release raycasts again and
 * counts as a click only when it hits the same name. Escape either asks Komunikacija to hide a
 * Chartboost overlay or asks the screen-flow object to switch screens.
 */
using UnityEngine;

public class CreditsEkran : MonoBehaviour
{
	public CreditsEkran()
	{
	}

	private void Start()
	{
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
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLeagalandSupport");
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
			// A drag that ends on a different object, or on nothing, is not a click, but the
			// pressed animation is still released below.
			if (this.rez2dKamera == rez)
			{
				this.KlikNa2DObjekat(rez);
			}
			this.AnimacijaDugmeta(this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeCredits")
		{
			this.kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLeagalandSupport");
		}
		else if (imeObjekta == "creditsLinkDugme")
		{
			Application.OpenURL("http://www.credits-artist.example/");
		}
	}

	/// <summary>
	/// When on is 0, arg is stored in pom and the Animator bool dugmePritisnuto is set true. Any
	/// other value ignores arg and clears that bool on the object stored in pom, so the button that
	/// was pressed is released even if the pointer moved. Objects that are missing or have no
	/// Animator are skipped.
	/// </summary>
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
		// The screen point is shifted 4.71 along z before the ray is built. Hits beyond 30 units
		// are ignored, and a miss returns an empty name.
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

	private string pom = string.Empty;
}
