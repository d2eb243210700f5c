/*
 * Handles a screen whose buttons open mini games, two rooms, or scene 10, each gated on the
 * spavaTrenutno and umoranJe flags of EnergyKontroler. A click counts only when press and release
 * hit the same collider, found by a raycast from HudCamera. Escape returns to settings unless a
 * "2ToTiredDialog" object is present.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class HowToEkran : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;
	public ZvuciSve kojiZvuk;
	
	private string pom = string.Empty;

	
	void Start ()
	{

	}
	
	void Update ()
	{

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				// GameObject.Find returns only active objects, so Escape is ignored while that
				// dialog is showing.
				if(GameObject.Find("2ToTiredDialog") == null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
				}
				
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez)
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");

		}
		else if(imeObjekta == "PlayGamesDugme")
		{
			kojiZvuk.PustiZvuk(0);
			// While spavaTrenutno is set, only the click sound plays. Unlike the two room buttons
			// below, umoranJe does not block this button.
			if(!EnergyKontroler.spavaTrenutno)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraMiniIgriceIzHowToPlay");
				}
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraMiniIgriceIzHowToPlay");
				}
				ToTiredDijalog.zaMiniGames = true;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
			}
		}
		else if(imeObjekta == "PlayPianoDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(!EnergyKontroler.spavaTrenutno)
			{
				if(!EnergyKontroler.umoranJe)
				{
					// This screen is deactivated before the room switch is requested. When
					// umoranJe is set, izHowToPlay is raised before the ToTired dialog opens
					// instead.
					gameObject.SetActive(false);
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSviranjeKlaviraSobu");
				}
				else
				{
					ToTiredDijalog.izHowToPlay = true;
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliToTiredDijalog");
				}
			}
			
		}
		else if(imeObjekta == "ListenMusicDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(!EnergyKontroler.spavaTrenutno)
			{
				if(!EnergyKontroler.umoranJe)
				{
					gameObject.SetActive(false);
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlushanjeMuzikeSobu");
				}
				else
				{
					ToTiredDijalog.izHowToPlay = true;
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliToTiredDijalog");
				}
			}
			
		}
		else if(imeObjekta == "TutorijalDugme")
		{
			kojiZvuk.PustiZvuk(0);
			Debug.Log("TutorijalDugme");
			Komunikacija.moguNotifikacije = false;
			// Clears the static notification flag and loads build index 10 directly, without going
			// through the screen flow controller.
			Application.LoadLevel(10);
		}
	}
	

	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	
	
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The ray has a 30-unit range. The hit object's name is the key for both click routing and
		// the press animation, and a miss returns an empty string.
		Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast(myRay, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
