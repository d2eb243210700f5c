using UnityEngine;

/// <summary>
/// Privacy screen. A vertical drag scrolls sliderHolder, and a quick tap on a collider runs the
/// action tied to that collider's name.
/// </summary>
public class PrivacyEkran : MonoBehaviour
{

	public Camera			HudCamera;
	private string			rez2dKamera;
	private string			pom=string.Empty;
	public Transform		sliderHolder;
	private Vector3			pocetnaSlider;
	private float			granicaDole;
	/// <summary>
	/// The scroll range is local y from granicaDole (0 by default) to 31.
	/// </summary>
	private float			granicaGore=31;
	private Vector3			pocetnaMis;
	private float 			vremeKlika;
	public ZvuciSve			kojiZvuk;

	void Start ()
	{

	}
	

	void Update ()
	{
		//win phone back
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			//ako je chartboost ekran hide nepisat nista u consolu jer se to vraca na active end screen
			if (Komunikacija.Chartboost) 
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLeagalandSupport");
		}

		//touch down
		if(Input.GetMouseButtonDown(0))                         
		{
			// Press records the hit name, the slider start, the pointer start in world space and
			// the time, so drag and tap are both measured from this moment.
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider=sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			
			vremeKlika=Time.time;
			
			AnimacijaDugmeta(rez2dKamera,0);
		}
		//drag slider
		else if(Input.GetMouseButton(0))
		{
			float mDeltaY = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			// Pointer movement in HudCamera world units shifts the slider from where it started,
			// clamped to the range. For example, a start of 10 and a drag of +5 gives 15, and a
			// drag of +25 stops at 31.
			float yNewPosition=Mathf.Clamp(pocetnaSlider.y+mDeltaY,granicaDole,granicaGore);
			sliderHolder.localPosition=new Vector3(sliderHolder.localPosition.x,yNewPosition,sliderHolder.localPosition.z);
		}
		//touch up
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2=RaycastFunct2DCamera(Input.mousePosition);

			//es tap
			if(rez2dKamera==rez2dKamera2&&Time.time-vremeKlika<0.15f)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}

			// The release uses the name stored at press time, so the pressed button is reset even
			// if the finger moved off it.
			AnimacijaDugmeta(rez2dKamera,1);
		} 
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xDugmePrivacy")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLeagalandSupport");
		}
		else if(imeObjekta=="AdMob")
		{
			Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
		}
		else if(imeObjekta=="Facebook")
		{
			Application.OpenURL("https://www.facebook.com/policy.php");
			
		}
		else if(imeObjekta=="Chartboost")
		{
			Application.OpenURL("https://help.chartboost.com/legal/privacy");
			
		}
		else if(imeObjekta=="MoPub")
		{
			Application.OpenURL("http://www.mopub.com/legal/privacy/");
		}
		else if(imeObjekta=="Flurry")
		{
			Application.OpenURL("http://www.flurry.com/privacy-policy.html");
		}
		else if(imeObjekta=="MailUs")
		{
			// Mail is only requested when a Komunikacija object exists in the scene.
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("PosaljiMail");		
		}
		else if(imeObjekta=="MobileCore")
		{
			Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
		}
	}

	private void AnimacijaDugmeta(string arg,int on)
	{
		//zove se kad zelis da se prikaze klik na dugme
		if(on==0)
		{
			// The pressed name is kept in pom so the release call can find the same button.
			// Objects without an Animator get no animation.
			pom=arg;
			if((GameObject.Find(pom)!=null)&&GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if((GameObject.Find(pom)!=null)&&GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	//out string je naziv pogodjenog koliajdera ako se klik nije desio na koliajder vraca se prazan string
	private string RaycastFunct2DCamera(Vector3 tach)
	{	
		// Construct a ray from the current touch coordinates
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		// Only colliders within 30 units along the ray are hit.
		if (Physics.Raycast (ray, out hit,30)) 
		{
			//out = name of the object
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
