/*
 * Shows the egg tutorial once. On first run, Awake records a PlayerPrefs key and pauses time; on
 * later runs it unpauses and hides the object. A click counts only when press and release hit an
 * object with the same name.
 */
using UnityEngine;

public class TutorialEggs : MonoBehaviour {
	public AudioSource dugme;
	public Camera HudCamera;
	string rez2dKamera;
	
	// Use this for initialization
	void Awake () {
		
		if(!PlayerPrefs.HasKey("tutzaeggs"))
		{
			
			// Only whether the key exists is checked here; its value is never read.
			PlayerPrefs.SetString("tutzaeggs","sssss");
			
			Time.timeScale=0;
		}
		else
		{
			
			Time.timeScale=1;
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// When the static Komunikacija.Chartboost flag is true, Escape sends SkloniChartboost
			// instead of closing the tutorial.
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				
			}
			else
			{
				Time.timeScale=1;
				gameObject.SetActive(false);
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// Two misses also match, and then KlikNa2DObjekat only plays the button sound.
			if(rez2dKamera==rez)
			{
				KlikNa2DObjekat(rez);
			}
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		dugme.Play();
		if(imeObjekta=="TutorialEggs")
		{
			Time.timeScale=1;
			gameObject.SetActive(false); 
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit objekat;
		// The screen point is shifted 4.71 along z before the conversion, and hits count only
		// within 30 units.
		Ray touchRay=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(touchRay,out objekat,30 ))
		{
			return (objekat.transform.name);
		}
		else return string.Empty;
	}
}
