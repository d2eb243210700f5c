/*
 * Offers coins for watching a video ad. Enabling it works out the reward from LevelKontroler.level
 * into Komunikacija.dobitakVideo, shows it, flags the dialog as open and freezes time. The watch
 * button asks Komunikacija to play the video and then closes the dialog. The close button just
 * closes it, and OnDisable sets time scale back to 1.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour
{
	public WatchVideoForCoins()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		// Integer division adds 100 for every five levels. Levels 1 to 5 give 100, level 6 gives
		// 200 and level 21 gives 500; level 0 gives 100 because the division rounds toward zero.
		Komunikacija.dobitakVideo = 100 + (LevelKontroler.level - 1) / 5 * 100;
		// The reward is capped at 500, which is reached from level 21 onward.
		if (Komunikacija.dobitakVideo >= 500)
		{
			Komunikacija.dobitakVideo = 500;
		}
		this.dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo.ToString();
		KontrolaDijaloga.upaljenDijalog = true;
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
		this.kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeWatchVideoForCoins")
		{
			base.gameObject.SetActive(false);
		}
		else if (imeObjekta == "WatchDugme")
		{
			// If Komunikacija is absent, no video is requested, but the dialog still closes.
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
			}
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

	public TextMesh dobitakVideoTXT;

	private string pom = string.Empty;
}
