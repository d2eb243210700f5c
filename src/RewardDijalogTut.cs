/*
 * Ends the tutorial with a reward. Every enable adds 100 to the brojKoina counter in PlayerPrefs
 * and caches the Komunikacija component if that object exists. Clicking the close button or the
 * gradient backdrop logs the final tutorial step once, guarded by the tutkorak11 key, and then
 * activates lodaer.
 */
using UnityEngine;

public class RewardDijalogTut : MonoBehaviour
{
	public RewardDijalogTut()
	{
	}

	private void OnEnable()
	{
		// A missing key reads as 0, so the first reward leaves 100 coins.
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + 100);
		if (GameObject.Find("Komunikacija") != null)
		{
			this.kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2d = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == rez2d)
			{
				this.KlikNa2DObjekat(rez2d);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		this.zvuk.PustiZvuk(0);
		if (imeObjekta == "xDugme" || imeObjekta == "dialogGradientReward")
		{
			// Only whether the key exists matters here; its stored value is never read.
			if (!PlayerPrefs.HasKey("tutkorak11"))
			{
				PlayerPrefs.SetString("tutkorak11", "aa");
				if (this.kom != null)
				{
					this.kom.LogujFBDogadjaj("Tutorijal:Korak11KrajTutorijala");
				}
				if (this.kom != null)
				{
					this.kom.LogujFlurryDogadjaj("Tutorijal:Korak11KrajTutorijala");
				}
			}
			this.lodaer.SetActive(true);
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

	public ZvuciSve zvuk;

	private Komunikacija kom;

	public GameObject lodaer;
}
