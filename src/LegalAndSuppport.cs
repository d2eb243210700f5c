/*
 * Drives a menu whose buttons each play the click sound and then either ask the screen flow
 * controller for settings, privacy or credits, or ask the Komunikacija object to send mail or open
 * the FAQ. Clicks count only when press and release hit the same collider. Escape dismisses
 * Chartboost when its flag is set and otherwise returns to settings.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class LegalAndSuppport : MonoBehaviour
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
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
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
		// The close button has its own name on this screen, so a plain "xDugme" here does nothing.
		if(imeObjekta == "xDugmeLegalAndSupport")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
		else if(imeObjekta == "ContactDugme")
		{
			kojiZvuk.PustiZvuk(0);
			// Mail and FAQ are skipped silently when Komunikacija is absent, while the other
			// buttons call Find on the flow controller without a null check.
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PosaljiMail");
			}
			
		}
		else if(imeObjekta == "PrivacyDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrivacy");
			
		}
		else if(imeObjekta == "CreditsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliCredits");
		}
		else if(imeObjekta == "FaqDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("OtvoriFAQ");
			}
		}
	}
	

	void AnimacijaDugmeta(string arg, int on)
	{
		// The pressed name is kept in pom, so the release resets the same button even if the
		// pointer has moved elsewhere.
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
		Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast(myRay, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
