/*
 * Runs the fast-food fridge screen with the same press-and-release click handling, navigation and
 * purchase path as the other fridges. A click first turns into a name, and KlikNa2DObjekat routes
 * it; a purchase checks the coins, spawns a falling copy under holderZaKupljenuHranu and counts
 * it. Slots 4–5 unlock at level 7 and slots 6–7 at level 16. Counts are kept in memory while the
 * screen is on: they are loaded when it is enabled and written back only when it is disabled.
 */
using UnityEngine;

public class Frizider2FastFood : MonoBehaviour
{
	/// <summary>
	/// Receives a DodataHrana message, with no argument, after each spawn.
	/// </summary>
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	/// <summary>
	/// Press-time hit name; a click needs the release hit to match it.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// Spawn points and prefabs share the slot index with the prices.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;
	/// <summary>
	/// Start fills both label arrays by slot, so each needs eight entries.
	/// </summary>
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	public  GameObject lock1,lock2;
	public SpriteRenderer sp1,sp2,sp3,sp4;
	/// <summary>
	/// Coins per slot; for example slot 4 costs 10 and slot 7 costs 12.
	/// </summary>
	int[] ceneHraneFastFood={4,4,6,6,10,10,12,12};
	/// <summary>
	/// Unsaved purchases live only here until OnDisable runs.
	/// </summary>
	int[] kolicinaNamirnicaFastFood=new int[8];
	/// <summary>
	/// Name of the pressed button, kept for the release animation.
	/// </summary>
	string pom=string.Empty;
	public ZvuciSve kojiZvuk;
	void Start(){
		if(LevelKontroler.level>=7)
			OtkljucajPrvo();
		if(LevelKontroler.level>=16)
			OtkljucajDrugo();
		for(int i=0;i<ceneHraneFastFood.Length;i++){
			ceneProizvoda[i].text=ceneHraneFastFood[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneFastFood[i].ToString();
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
	/// Re-runs the unlock checks in case the level rose while the screen was off, then reloads the
	/// counts. This reload replaces any in-memory counts not yet saved.
	/// </summary>
	void OnEnable(){
		if(LevelKontroler.level>=7)
			OtkljucajPrvo();
		if(LevelKontroler.level>=16)
			OtkljucajDrugo();
		kolicinaNamirnicaFastFood=PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood",0,8);
	}
	/// <summary>
	/// The only place the counts are saved, so purchases persist only once the screen is disabled.
	/// </summary>
	void OnDisable(){
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood",kolicinaNamirnicaFastFood);
	}
	/// <summary>
	/// Only increments in memory; OnDisable saves the result.
	/// </summary>
	void KupioHranu(int kojaHrana){
		kolicinaNamirnicaFastFood[kojaHrana]++;
	}
	void Update(){
		// Escape dismisses a flagged Chartboost view first; otherwise it leaves the fridge unless
		// the coins dialog is showing.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost)
			GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			else if(SpavacaSoba.FriziderIzSpavaceSobe){
				if(!notCoinsDijalog.activeInHierarchy){
					// Cleared before returning, so later exits default to the kitchen.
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
	/// Unmatched names, including "", only produce the log line.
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
			// The left arrow opens fridge 0 and the right arrow fridge 2.
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",0);
		}else if(imeObjekta=="StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",2);
		}else if(imeObjekta.Contains("Hrana")){
			int kojaHrana=0;
			string pom=imeObjekta.Substring(5);
			kojaHrana=int.Parse(pom);
			// Slot 6 needs level 16 and slot 5 needs level 7; below that, sound 5 plays and
			// nothing is bought.
			if(kojaHrana==6 || kojaHrana==7){
				if(LevelKontroler.level>=16)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else if(kojaHrana==4 || kojaHrana==5){
				if(LevelKontroler.level>=7)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else KupiHranu(kojaHrana);
		}else if(imeObjekta=="CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			// Both analytics sends depend on finding Komunikacija; the shop opens either way.
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFBDogadjaj","OtvaraShopIzFriziderFastFood");
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFlurryDogadjaj","OtvaraShopIzFriziderFastFood");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
	}
	/// <summary>
	/// Buying requires the coin check to pass; on failure, sound 5 plays and the not-enough-coins
	/// dialog opens.
	/// </summary>
	void KupiHranu(int kojaHrana){
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneFastFood[kojaHrana])){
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
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	/// <summary>
	/// 0 marks arg as pressed and stores it; any other value releases the stored name. Missing
	/// objects or Animators are skipped.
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
	/// A 3D physics raycast up to 30 units from the HUD camera, returning the hit object's name or
	/// "" on a miss.
	/// </summary>
	string RaycastFunct2DCamera( Vector3 tach ){
		RaycastHit hitInfo;
		Ray kam2d =HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (kam2d, out hitInfo, 30))
			return hitInfo.transform.name;
		else return string.Empty;
	}
}
