/*
 * Runs the fruit fridge screen with the same press-and-release click handling, navigation and
 * purchase path as the other fridges. A click on a slot is level-checked and coin-checked, then a
 * falling copy spawns under holderZaKupljenuHranu and the slot's count rises. Slots 4–5 unlock at
 * level 3 and slots 6–7 at level 14. Counts are loaded when the screen is enabled and saved only
 * when it is disabled, and prosli tracks the latest spawned item.
 */
using UnityEngine;

public class Frizider3Fruits : MonoBehaviour
{
	/// <summary>
	/// Parent of spawned fruit; it gets a DodataHrana message, without arguments, after each spawn.
	/// </summary>
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	/// <summary>
	/// Press-time hit name, compared with the release hit to decide whether a click happened.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// Spawn points and prefabs are indexed by slot, in the same order as the prices.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;
	/// <summary>
	/// Both label arrays receive the eight prices in Start, so each needs eight entries.
	/// </summary>
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	public  GameObject lock1,lock2;
	public SpriteRenderer sp1,sp2,sp3,sp4;
	/// <summary>
	/// Coins per slot; for example slot 2 costs 5.
	/// </summary>
	int[] ceneHraneFruits={3,3,5,5,7,7,10,10};
	/// <summary>
	/// In-memory counts, saved only by OnDisable.
	/// </summary>
	int[] kolicinaNamirnicaFruits=new int[8];
	/// <summary>
	/// Name of the pressed button, kept so the release clears the same animation.
	/// </summary>
	string pom=string.Empty;
	/// <summary>
	/// Set to each newly spawned item's transform, and null until the first purchase.
	/// </summary>
	Transform prosli;
	int pomCount;
	public ZvuciSve kojiZvuk;
	void Start(){
		if(LevelKontroler.level>=3)
			OtkljucajPrvo();
		if(LevelKontroler.level>=14)
			OtkljucajDrugo();
		for(int i=0;i<ceneHraneFruits.Length;i++){
			ceneProizvoda[i].text=ceneHraneFruits[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneFruits[i].ToString();
		}
	}
	void OtkljucajPrvo(){
		lock1.SetActive(false);
		sp1.color=Color.white;
		sp2.color=Color.white;
	}
	void OtkljucajDrugo(){
		lock2.SetActive(false);
		sp3.color=Color.white;
		sp4.color=Color.white;
	}
	/// <summary>
	/// Re-applies any unlocks earned while the screen was off, then reloads the stored counts over
	/// the in-memory ones.
	/// </summary>
	void OnEnable(){
		if(LevelKontroler.level>=3)
			OtkljucajPrvo();
		if(LevelKontroler.level>=14)
			OtkljucajDrugo();
		kolicinaNamirnicaFruits=PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits",0,8);
	}
	/// <summary>
	/// Saving happens only here, so counts persist once the screen is turned off.
	/// </summary>
	void OnDisable(){
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits",kolicinaNamirnicaFruits);
	}
	/// <summary>
	/// Only increments in memory; OnDisable writes the array out.
	/// </summary>
	void KupioHranu(int kojaHrana){
		kolicinaNamirnicaFruits[kojaHrana]++;
	}
	void Update(){
		// Escape dismisses a flagged Chartboost view first; otherwise it leaves the fridge while
		// the coins dialog is hidden.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost)
			GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			else if(SpavacaSoba.FriziderIzSpavaceSobe){
				if(!notCoinsDijalog.activeInHierarchy){
					SpavacaSoba.FriziderIzSpavaceSobe=false;
					GameObject.Find ("KontrolaProtokaKrozEkrane")
						.SendMessage ("UpaliPrethodnuSobu");
				}
			}else {
				if(!notCoinsDijalog.activeInHierarchy){
					GameObject.Find ("KontrolaProtokaKrozEkrane")
						.SendMessage ("UpaliSobuKuhinju");
				}
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if (Input.GetMouseButtonUp (0)) {
			string sveOk=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==sveOk)
				KlikNa2DObjekat (sveOk);
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	/// <summary>
	/// Names matching no branch, such as "", are only logged.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na "+imeObjekta);
		if(imeObjekta=="xDugme"){
			kojiZvuk.PustiZvuk(0);
			if(SpavacaSoba.FriziderIzSpavaceSobe){
				if(!notCoinsDijalog.activeInHierarchy){
					SpavacaSoba.FriziderIzSpavaceSobe=false;
					GameObject.Find ("KontrolaProtokaKrozEkrane")
						.SendMessage ("UpaliPrethodnuSobu");
				}
			}else {
				if(!notCoinsDijalog.activeInHierarchy){
					GameObject.Find ("KontrolaProtokaKrozEkrane")
					.SendMessage ("UpaliSobuKuhinju");
				}
			}
		}else if(imeObjekta=="StrelicaLevoDugme"){
			kojiZvuk.PustiZvuk(0);
			// The left arrow opens fridge 1 and the right arrow fridge 3.
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",1);
		}else if(imeObjekta=="StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",3);
		}else if(imeObjekta.Contains("Hrana")){
			int kojaHrana=0;
			string pom=imeObjekta.Substring(5);
			kojaHrana=int.Parse(pom);
			if(kojaHrana==6 || kojaHrana==7){
				if(LevelKontroler.level>=14)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else if(kojaHrana==4 || kojaHrana==5){
				if(LevelKontroler.level>=3)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else KupiHranu(kojaHrana);
		}else if(imeObjekta=="CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			// Analytics are sent only when Komunikacija exists; the shop always opens.
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFBDogadjaj","OtvaraShopIzFriziderFruits");
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFlurryDogadjaj","OtvaraShopIzFriziderFruits");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
	}
	/// <summary>
	/// The spawn and the count both depend on the coin check; otherwise the not-enough-coins dialog
	/// opens, which blocks Escape and the close button.
	/// </summary>
	void KupiHranu(int kojaHrana){
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneFruits[kojaHrana])){
			kojiZvuk.ZaustaviZvuk();
			kojiZvuk.PustiZvuk(6);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}else{//prikazi obavestenje da nema dovoljno novca, bilo vizuelno, bilo rec  notenought coins...
			kojiZvuk.PustiZvuk(5);
			Debug.Log("prikazi not enought coins");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
		}
	}
	void InstancirajHranu(int kojaHrana){
		GameObject pom;
		// Spawned at the slot's spawn point with no rotation.
		pom=Instantiate(hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity) as GameObject;
		pom.transform.parent=holderZaKupljenuHranu;
		// Puts the new item first in the holder's child order.
		pom.transform.SetAsFirstSibling();
		prosli=pom.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	/// <summary>
	/// 0 presses arg and stores it; any other value releases the stored name. Objects without an
	/// Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta( string arg , int on){
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}else {
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	/// <summary>
	/// Casts a 3D physics ray up to 30 units from the HUD camera and returns the hit object's name
	/// or ""; only 3D colliders are clickable.
	/// </summary>
	string RaycastFunct2DCamera( Vector3 tach ){
		RaycastHit hitInfo;
		Ray kam2d =HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (kam2d, out hitInfo, 30))
			return hitInfo.transform.name;
		else return string.Empty;
	}
}
