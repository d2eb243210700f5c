/*
 * Runs the tutorial living-room screen. Enabling it shows the room extras, sets white ambient
 * light, moves the sun model and shows the room button, and logs the first tutorial step if its
 * PlayerPrefs key is absent. Each frame, a mouse press casts rays from the HUD camera and the main
 * camera. With no HUD hit, a hit on the belly, head or nose collider starts petting. A release
 * then ends the petting, or counts as a click when it hits the same object as the press. HUD
 * clicks play a sound and either switch to the kitchen or skip the tutorial.
 */
using UnityEngine;

public class DnevnaSobaTutorijal : MonoBehaviour {

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public EnergyKontrolerTutorijal kontrolaEnergija;
	
	public Transform SlonceModel;
	
	public Camera HudCamera;
	
	/// <summary>
	/// Names hit at press time, with an empty string meaning no hit; the release compares against
	/// them so a click needs the same object under press and release.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	
	/// <summary>
	/// True from a press on a body collider until the next release, so that release ends petting
	/// instead of counting as a click.
	/// </summary>
	private bool mazisGa;
	
	public GameObject AktivnoDugmeZaSobu;

	public Transform senka;

	public ZvuciSve zvuk;

	public GameObject dodaciZaDnevnu;

	private Komunikacija kom;

	public GameObject ruka;

	public GameObject lodaer;

	// Use this for initialization
	void Start () {
		kontrolaAnimacija.PustiIdle("DnevnaSoba");
	}

	void OnEnable(){
		dodaciZaDnevnu.SetActive (true);
		UnityEngine.RenderSettings.ambientLight=Color.white;
		SlonceModel.position=PozicijeSlonceta.PozDnevnaSoba;
		AktivnoDugmeZaSobu.SetActive(true);

		// Looked up by object name and may stay null, which is why each logging call is guarded.
		if(kom==null){
			GameObject komObjekat=GameObject.Find("Komunikacija");
			if(komObjekat!=null){
				kom=komObjekat.GetComponent<Komunikacija>();
			}
		}

		// Only the key's presence matters, so each step is logged at most once per stored
		// preferences.
		if(!PlayerPrefs.HasKey("tutkorak1")){
			PlayerPrefs.SetString("tutkorak1","aa");
			if(kom!=null){
				kom.LogujFBDogadjaj("Tutorijal:Korak1PoceoTutorijal");
			}
			if(kom!=null){
				kom.LogujFlurryDogadjaj("Tutorijal:Korak1PoceoTutorijal");
			}
		}

	}

	void OnDisable(){
		AktivnoDugmeZaSobu.SetActive(false);
	}

	void PoceoStomakGolicanje(){
		mazisGa=true;
		kontrolaAnimacija.PoceoGolicanje();
		kontrolaEnergija.Mazenje();
		ruka.SetActive (false);
	}
	
	void ZavrsiStomakGolicanje(){
		mazisGa=false;
		kontrolaAnimacija.ZavrshioGolicanje();

		if(!PlayerPrefs.HasKey("tutkorak2")){
			PlayerPrefs.SetString("tutkorak2","aa");
			if(kom!=null){
				kom.LogujFBDogadjaj("Tutorijal:Korak2ZavrsioMazenje");
			}
			if(kom!=null){
				kom.LogujFlurryDogadjaj("Tutorijal:Korak2ZavrsioMazenje");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				Debug.Log("ugasi igricu iz Dnevne Sobe");
			}
			
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);		

			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera==""){
				if(rez3dKamera=="StomakColl"){
					PoceoStomakGolicanje();
				}else if((rez3dKamera=="GlavaColl")||(rez3dKamera=="NosColl")){
					PoceoStomakGolicanje();
				}else if(rez3dKamera==""){
					
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2d=RaycastFunct2DCamera(Input.mousePosition);
			string rez3d=RaycastFunct3DCamera(Input.mousePosition);
			// Uses the press-time results, so petting started on the press ends even if the
			// pointer moved.
			if(rez2dKamera==""){
				if(mazisGa){
					ZavrsiStomakGolicanje();
				}else if(rez3dKamera==rez3d){
					KlikNa3DObjekat(rez3d);
				}
			}else if(rez2dKamera==rez2d){
				KlikNa2DObjekat(rez2d);
			}
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta){
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		zvuk.PustiZvuk (0);
		if(imeObjekta=="KuhinjaSobaDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
		}else if(imeObjekta=="SkipTut"){
			// Marks the tutorial and reward as done, then shows the loader.
			PlayerPrefs.SetString("PrikazaoReward","sadsa");
			PlayerPrefs.SetString("tutorijalSlonce","sss");
			lodaer.SetActive(true);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit ray_hit;
			Ray mouse_ray = HudCamera.ScreenPointToRay(tach+Vector3.forward* 4.71f);
			// Limited to 30 units; returns the name of the hit transform, or an empty string on a
			// miss.
			if (Physics.Raycast(mouse_ray, out ray_hit, 30)) {
				return (ray_hit.transform.name);

			}else{
				return "";
			}
	}

	private string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit ray_hit;
		Ray mouse_ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(mouse_ray, out ray_hit, 30)) {
			return (ray_hit.transform.name);
		}else{
			return "";
		}
	}
}
