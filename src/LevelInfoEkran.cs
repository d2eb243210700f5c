/*
 * Shows a screen where the player can rename the character through the on-screen keyboard.
 * OnEnable hides the two bubble objects, shows the saved name (default "Elly") and adjusts the
 * layout to the level. While a keyboard is open, Update copies its text into the label and
 * PlayerPrefs every frame as long as the text has 1 to 13 characters. OnDisable restores the
 * default if the saved name is empty and closes an open keyboard.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class LevelInfoEkran : MonoBehaviour
{
	
	private string pom = string.Empty;
	public Camera HudCamera;
	private string rez2dKamera;
	private int trenutniNivo;

	public GameObject[] zaGasenje;
	public GameObject upaliti;
	
	string ime_kar = " ";
	private TouchScreenKeyboard keyboard;
	public TextMesh ime_karaktera_tekst;
	private string ukucanoIme = string.Empty;
	private float Vreme;
	private string prethodnoIme;
	
	private bool upaljenaTastatura;

	public ZvuciSve kojiZvuk;
	
	void Start ()
	{
	}
	void OnDisable()
	{
		// An empty stored name is replaced here, so the label never starts empty on the next
		// enable.
		string sacuvanoIme = PlayerPrefs.GetString("imeSlona", "Elly");
		if(sacuvanoIme.Length == 0)
		{
			PlayerPrefs.SetString("imeSlona", "Elly");
		}
		if (keyboard != null && keyboard.active)
			UgasiTastaturu();
	}
	
	public  void UgasiTastaturu()
	{
		// Requires keyboard to be non-null, which OnDisable checks before calling.
		keyboard.active = false;
	}

	void OnEnable()
	{
		
		// Find returns only active objects, so a bubble that is already hidden is skipped.
		if(GameObject.Find("MiniGamesBubble") != null)
		{
			GameObject.Find("MiniGamesBubble").SetActive(false);
		}
		if(GameObject.Find("KasetifonBubble") != null)
		{
			GameObject.Find("KasetifonBubble").SetActive(false);
		}
		ime_kar = PlayerPrefs.GetString("imeSlona", "Elly");
		ime_karaktera_tekst.text = ime_kar;
		PodesiEkran();
	}

	void PodesiEkran()
	{
		// Above level 67 the zaGasenje objects are hidden and upaliti is shown. At 67 or below
		// nothing is toggled, so objects switched off earlier stay off.
		if(LevelKontroler.level > 67)
		{
			Debug.Log("Podesi za velike Nivoe");
			for(int i = 0; i < zaGasenje.Length; i++)
			{
				zaGasenje[i].SetActive(false);
			}
			upaliti.SetActive(true);
		}
		if(GameObject.Find("LevelKontroler") != null)
			GameObject.Find("LevelKontroler").SendMessage("PodesiJezik");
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
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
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
		
		if(TouchScreenKeyboard.isSupported)
		{
			if(keyboard != null)
			{
				// Text of 1 to 13 characters is saved every frame. An empty or 14-character entry
				// leaves the label and the saved name at their last accepted value, for example
				// the first 13 characters typed.
				if(keyboard.text.Length < 14 && keyboard.text.Length != 0)
				{
					
					ukucanoIme = keyboard.text;
					ime_karaktera_tekst.text = ukucanoIme;
					PlayerPrefs.SetString("imeSlona", ime_karaktera_tekst.text);
				}
				else if(keyboard.text.Length <= 0)
				{
					
				}
			}
		}
	}
	
	void UpaliTastaturu()
	{
		string sacuvanoIme = PlayerPrefs.GetString("imeSlona", "Elly");
		TouchScreenKeyboard.hideInput = true;
		// The keyboard opens prefilled with the saved name, with its input field hidden.
		keyboard = TouchScreenKeyboard.Open(sacuvanoIme, TouchScreenKeyboardType.Default, false, false, false, true);
	}
	
	
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		
		else if(imeObjekta == "IzaberiImeDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(TouchScreenKeyboard.isSupported)
			{
				UpaliTastaturu();
			}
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
		Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast(myRay, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
}
