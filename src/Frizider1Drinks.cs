/*
 * Runs the drinks fridge screen. Each frame it turns a left-button press and release, seen through
 * the HUD camera, into a click on a named 3D collider. The click then closes the fridge, switches
 * fridge, buys an item or opens the coin shop. A purchase goes KlikNa2DObjekat → KupiHranu →
 * InstancirajHranu and KupioHranu: the price is checked, a falling copy is spawned under
 * holderZaKupljenuHranu, and that slot's saved count rises. Slots 0–7 index the prices, prefabs,
 * spawn points and counts alike. Slots 4–5 stay locked until LevelKontroler.level reaches 5, and
 * slots 6–7 until it reaches 11.
 */
using UnityEngine;

public class Frizider1Drinks : MonoBehaviour
{
	/// <summary>
	/// Parent for spawned items; it also receives the DodataHrana message, together with each new
	/// item's transform.
	/// </summary>
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on the last press. The release hit is compared with it, so a click
	/// fires only when both land on the same object.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// Spawn points and prefabs are read at the same slot index as the prices, so both arrays need
	/// eight entries in slot order.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;
	/// <summary>
	/// Front and back price labels; Start writes all eight prices into each, so each array needs at
	/// least eight entries.
	/// </summary>
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	public  GameObject lock1,lock2;
	public SpriteRenderer sp1,sp2,sp3,sp4;
	/// <summary>
	/// Coins per slot; for example slot 6 costs 10.
	/// </summary>
	int[] ceneHraneDrinks={3,3,5,5,7,7,10,10};
	/// <summary>
	/// Bought count per slot, replaced with the stored array each time the screen is enabled.
	/// </summary>
	int[] kolicinaNamirnicaDrinks=new int[8];
	/// <summary>
	/// Remembers the name of the pressed button so the release clears the same button's animation.
	/// </summary>
	string pom=string.Empty;
	public ZvuciSve kojiZvuk;
	void Start(){
		if(LevelKontroler.level>=5)
			OtkljucajPrvo();
		if(LevelKontroler.level>=11)
			OtkljucajDrugo();
		for(int i=0;i<ceneHraneDrinks.Length;i++){
			ceneProizvoda[i].text=ceneHraneDrinks[i].ToString();
			ceneProizvodaIza[i].text=ceneHraneDrinks[i].ToString();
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
	/// Repeats the level checks because the level may have risen while the screen was off.
	/// Unlocking only hides locks and whitens sprites, so repeating it is harmless, and nothing
	/// here locks a slot again.
	/// </summary>
	void OnEnable(){
		if(LevelKontroler.level>=5)
			OtkljucajPrvo();
		if(LevelKontroler.level>=11)
			OtkljucajDrugo();
		kolicinaNamirnicaDrinks=PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks",0,8);
	}
	void OnDisable(){
		Debug.Log("gasi frizider");
	}
	/// <summary>
	/// Writes the whole array right after each purchase, so a count is stored even if the screen is
	/// never disabled.
	/// </summary>
	void KupioHranu(int kojaHrana){
		kolicinaNamirnicaDrinks[kojaHrana]++;
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks",kolicinaNamirnicaDrinks);
	}
	void Update(){
		// Escape first dismisses a Chartboost view if one is flagged. Otherwise it leaves the
		// fridge, unless the not-enough-coins dialog is open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost)
			GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			else if(SpavacaSoba.FriziderIzSpavaceSobe){
				if(!notCoinsDijalog.activeInHierarchy){
					// Cleared before leaving, so later exits go to the kitchen unless the flag is
					// set again.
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
	/// Dispatches on the object name. A name that matches no branch, including the empty string
	/// from two misses, only gets logged.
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
			// The left arrow opens fridge 6 and the right arrow fridge 1; the numbers go unchanged
			// to the screen controller.
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",6);
		}else if(imeObjekta=="StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane")
				.SendMessage("UpaliFrizider",1);
		}else if(imeObjekta.Contains("Hrana")){
			int kojaHrana=0;
			string pom=imeObjekta.Substring(5);
			kojaHrana=int.Parse(pom);
			// These level gates match the lock overlays, 11 for slots 6–7 and 5 for slots 4–5. A
			// locked slot only plays sound 5, with no dialog.
			if(kojaHrana==6 || kojaHrana==7){
				if(LevelKontroler.level>=11)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else if(kojaHrana==4 || kojaHrana==5){
				if(LevelKontroler.level>=5)
					KupiHranu(kojaHrana);
				else{
					kojiZvuk.ZaustaviZvuk();
					kojiZvuk.PustiZvuk(5);
				}
					
			}else KupiHranu(kojaHrana);
		}else if(imeObjekta=="CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			// Each analytics message is sent only if Komunikacija is found; the shop opens
			// regardless.
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFBDogadjaj","OtvaraShopIzFriziderDrinks");
			if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija")
				.SendMessage("LogujFlurryDogadjaj","OtvaraShopIzFriziderDrinks");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
	}
	/// <summary>
	/// The spawn and the count happen only when the coin check passes. Otherwise the
	/// not-enough-coins dialog opens, and while it is active, Escape and the close button do
	/// nothing.
	/// </summary>
	void KupiHranu(int kojaHrana){
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneDrinks[kojaHrana])){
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
		pom=Instantiate(hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity) as GameObject;
		pom.transform.parent=holderZaKupljenuHranu;
		// Puts the new item first in the holder's child order.
		pom.transform.SetAsFirstSibling();
		holderZaKupljenuHranu.SendMessage("DodataHrana",pom.transform);
	}
	/// <summary>
	/// With on equal to 0, the named button is marked pressed and its name is stored. Any other
	/// value releases the stored name and ignores arg. Objects without an Animator are skipped.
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
	/// Casts a 3D physics ray from the HUD camera through the screen point, up to 30 units, and
	/// returns the hit object's name or an empty string. Only objects with 3D colliders can be
	/// clicked.
	/// </summary>
	string RaycastFunct2DCamera( Vector3 tach ){
		RaycastHit hitInfo;
		Ray kam2d =HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (kam2d, out hitInfo, 30))
			return hitInfo.transform.name;
		else return string.Empty;
	}
}
