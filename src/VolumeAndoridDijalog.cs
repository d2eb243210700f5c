/*
 * Shows a notice dialog. Enabling it marks a dialog as open in KontrolaDijaloga; disabling clears
 * that flag and sets time scale to 1. Escape closes it unless a Chartboost overlay is up, in which
 * case Komunikacija is asked to hide the overlay. Otherwise only a press and release on OkDugme
 * closes it, with the usual pressed-button animation.
 */
using UnityEngine;

public class VolumeAndoridDijalog : MonoBehaviour
{
	public VolumeAndoridDijalog()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		KontrolaDijaloga.upaljenDijalog = true;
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
				// While Chartboost is showing, Escape only hides the overlay and this dialog stays
				// open.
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
		// The click sound plays before the name is checked, so a matched press on any collider
		// within 30 units makes a click sound.
		this.kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "OkDugme")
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
