/*
 * Shows a modal reward dialog. Enabling it marks a dialog as open in KontrolaDijaloga, plays sound
 * 47 and freezes game time. Disabling sets time scale back to 1 and clears the flag. Clicks use
 * the same press-and-release name match as the other dialogs. Both the close button and OK only
 * deactivate the object, which triggers the restore in OnDisable.
 */
using UnityEngine;

public class RewardDijalog : MonoBehaviour
{
	public RewardDijalog()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		KontrolaDijaloga.upaljenDijalog = true;
		this.kojiZvuk.PustiZvuk(47);
		// At time scale 0, Update still runs every frame, so input keeps working while the game is
		// frozen.
		Time.timeScale = 0f;
	}

	private void OnDisable()
	{
		Time.timeScale = 1f;
		KontrolaDijaloga.upaljenDijalog = false;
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
		// The click sound plays for any matched release, even on objects that are not buttons of
		// this dialog.
		this.kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeRewardDijalog")
		{
			base.gameObject.SetActive(false);
		}
		else if (imeObjekta == "OKDugme")
		{
			base.gameObject.SetActive(false);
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

	private string pom = string.Empty;
}
