/*
 * Saves and restores player progress by copying a large set of PlayerPrefs keys into a
 * serializable PlayerData snapshot and writing it with BinaryFormatter, either to playerInfo.dat
 * under Application.persistentDataPath or to a byte array. Loading reverses the path. The bytes
 * are deserialized through PlayerDataBinder, kept in loadovani_podaci, and written back to
 * PlayerPrefs by Zapamti_U_Player_Prefs. Saving first runs Setuj_Podatke to gather current values,
 * then serializes the result. One SaveGame instance survives scene loads and is reached through
 * the static control field. The static uracunatoVreme is shared by every snapshot, so each stretch
 * of play time is added to the stored total only once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Security.Cryptography;

public class SaveGame : MonoBehaviour {

	/// <summary>
	/// Holds the first instance that ran Awake. Any later instance destroys its own GameObject, so
	/// callers always reach the surviving object through this field.
	/// </summary>
	public static SaveGame control;
	/// <summary>
	/// Time.realtimeSinceStartup when this session's play time was last added to the stored total.
	/// </summary>
	public static float uracunatoVreme;

	private string putanja;
	/// <summary>
	/// Holds the snapshot from the last successful Load or SetPlayerData. A failed read leaves the
	/// previous snapshot in place. Zapamti_U_PP writes this snapshot back to PlayerPrefs.
	/// </summary>
	PlayerData loadovani_podaci = new PlayerData();
	/// <summary>
	/// When false, Save returns without touching the file. GetPlayerData does not check this flag
	/// and still produces bytes.
	/// </summary>
	public bool dozvoljeno_saveovanje = true;

	void Awake() {
		// The first instance keeps itself across scene loads and registers itself. A duplicate
		// created by reloading a scene finds control already set to another object and is
		// destroyed.
		if(control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
			if (Application.loadedLevel == 1) {
			}
		} else if (control != this)  {
			Destroy (gameObject);
		}
	}
	
	public void Load() {
		// This flag is set before the file check, so it changes even when no save file exists.
		GPlaySkripta.mozeDisable = false;
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")) {
			putanja = Application.persistentDataPath + "/playerInfo.dat";
			putanja = "/playerInfo.dat";
			BinaryFormatter bf = new BinaryFormatter();
			// The binder limits which type names the stream may name. A file that names any type
			// other than PlayerData throws SerializationException here, before any PlayerPrefs are
			// changed.
			bf.Binder = new PlayerDataBinder();
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			// The using block disposes the stream even if Deserialize throws. In that case the
			// exception leaves loadovani_podaci unchanged and skips the restore call below.
			using (file) loadovani_podaci = (PlayerData)bf.Deserialize (file);
			// Restoring runs only after a successful read, so a missing file leaves PlayerPrefs as
			// they are.
			Zapamti_U_PP();

		}
		// This message is sent whether or not a file was read. Because SendMessage runs
		// synchronously, the receiver already sees the restored PlayerPrefs.
		if (GameObject.Find ("GooglePlay") != null) {
			GameObject.Find("GooglePlay").SendMessage("Restartuj");
		}
	}

	public void Zapamti_U_PP() {
		loadovani_podaci.Zapamti_U_Player_Prefs();
		Debug.Log ("Zapamti_U_PP");
	}

	public void Save() {
		if (this.dozvoljeno_saveovanje) {
			// File.Create below truncates any existing file at this path, so the previous save is
			// replaced, not appended to.
			putanja = Application.persistentDataPath + "/playerInfo.dat";
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Create (putanja);
			PlayerData data = new PlayerData ();
			// Setuj_Podatke reads PlayerPrefs and also updates the stored play time, so every save
			// advances that total.
			data.Setuj_Podatke ();
			bf.Serialize (file, data);
			file.Close ();
			Debug.Log ("sacuvao u fajl");
		}
	}
	
	void Update () {
		if (Input.GetKey (KeyCode.P)) {
			Save();
		}
		
		if (Input.GetKey (KeyCode.I)) {
			Load();
		}
	}


	/// <summary>
	/// Produces the same byte layout that Save writes to disk, so the result can be passed to
	/// SetPlayerData. Like Save, it runs Setuj_Podatke and its play-time side effect, but it
	/// ignores dozvoljeno_saveovanje.
	/// </summary>
	public byte[] GetPlayerData ()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream tok = new MemoryStream();
		PlayerData data = new PlayerData ();
		data.Setuj_Podatke ();
		bf.Serialize(tok, data);
		return tok.ToArray();
    }
	
	/// <summary>
	/// This is the in-memory counterpart of Load. It deserializes the bytes through the same binder
	/// and restores them into PlayerPrefs. A null array throws at bajtovi.Length before anything
	/// changes. It does not send the GooglePlay message that Load sends.
	/// </summary>
	public void SetPlayerData (byte[] bajtovi)
	{
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerDataBinder();
		MemoryStream tok = new MemoryStream();
		tok.Write(bajtovi, 0, bajtovi.Length);
		// Writing leaves the stream position at the end. Without this rewind, Deserialize would
		// start reading at the end of the data and fail.
		tok.Seek(0, System.IO.SeekOrigin.Begin);
			loadovani_podaci = (PlayerData)bf.Deserialize (tok);
			Zapamti_U_PP();
    }

	/// <summary>
	/// Accepts only the PlayerData type name, which for this nested class is its FullName,
	/// "SaveGame+PlayerData". The assembly name is ignored, so data written by a build with a
	/// different assembly identity still binds.
	/// </summary>
	sealed class PlayerDataBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName) {
			if (typeName == typeof(PlayerData).FullName) {
				return typeof(PlayerData);
			}
			// Any other type named in the stream stops deserialization with this exception, which
			// reaches the caller of Load or SetPlayerData.
			throw new SerializationException("Nedozvoljen tip: " + typeName);
		}
	}

	/// <summary>
	/// BinaryFormatter writes every instance field, private ones included, by name. The field set
	/// is therefore the file format: adding a field without OptionalField, or renaming one, can
	/// make older files fail to deserialize. On deserialization, field initializers do not run, so
	/// each array keeps the length it had when it was saved.
	/// </summary>
	[Serializable]
	class PlayerData {
		/// <summary>
		/// DeviceID is captured by Setuj_Podatke but is not written back by Zapamti_U_Player_Prefs.
		/// </summary>
		public string DeviceID; public int defaultna_vrednost = -987654321;
		
		int sesija;
		public float ukupnoVremeUApplikaciji;
		public int br_xp;
		public int lvl_igraca;
		public int brojKoina;
		public string jezik;
		public int EnergijaSobaIgra;
		public int EnergijaKuhinja;
		public int EnergijaKupatilo;
		public int EnergijaSpavacaSoba;
		public string OstavljenDaSpava;
		
		/// <summary>
		/// Each flag array uses 1 when its PlayerPrefs key exists and 2 when it is absent. After
		/// Setuj_Podatke runs, no slot holds 0. Index i matches the numeric suffix of the key, so
		/// slot 4 reflects, for example, ZidoviDnevna4.
		/// </summary>
		int[] kupljeniZidoviDnevna = new int[10];
		int[] kupljeniPodoviDnevna =  new int[10];
		int[] kupljeniTepisiDnevna =  new int[10];
		int[] pregledaoZidoveDnevna =  new int[10];
		int[] pregledaoPodoveDnevna =  new int[10];
		int[] pregledaoTepiheDnevna =  new int[10];
		int BrojIzabranZidDnevna;
		int BrojIzabranPodDnevna;
		int BrojIzabranTepihDnevna;

		int[] kupljeniZidoviKuhinja = new int[20];
		int[] kupljeniStoloviKuhinja =  new int[20];
		int[] kupljeniFrizideri =  new int[12];
		int[] pregledaoZidoveKuhinja =  new int[20];
		int[] pregledaoStolove =  new int[20];
		int[] pregledaoFrizidere =  new int[12];
		int BrojIzabranZidKuhinja;
		int BrojIzabranSto;
		int BrojIzabranFrizider;

		int[] kupljeniZidoviKupatilo = new int[20];
		int[] kupljeniPodoviKupatilo =  new int[20];
		int[] kupljeniTepisiKupatilo =  new int[20];
		int[] kupljenaVrataKupatilo =  new int[20];
		int[] pregledaoZidoveKupatilo =  new int[20];
		int[] pregledaoPodoveKupatilo =  new int[20];
		int[] pregledaoTepiheKupatilo =  new int[20];
		int[] pregledaoVrata =  new int[20];
		int BrojIzabranZidKupatilo;
		int BrojIzabranPodKupatilo;
		int BrojIzabranTepihKupatilo;
		int brojIzabranaVrata;

		int[] pregledaoZidoveSpavaca =  new int[20];
		int[] pregledaoPosteljine =  new int[20];
		int[] pregledaoLampe =  new int[12];
		int[] kupljeniZidoviSpavaca = new int[20];
		int[] kupljenePosteljine =  new int[20];
		int[] kupljeneLampe =  new int[12];
		int BrojIzabranZidSpavaca;
		int BrojIzabranaPosteljina;
		int BrojIzabranaLampa;

		int[] pregledaoKape =  new int[10];
		int[] pregledaoOci =  new int[11];
		int[] pregledaoNaocare =  new int[10];
		int[] pregledaoOutfite =  new int[11];
		int[] pregledaoSkinove =  new int[14];

		int[] kupljeneKape = new int[10];
		int[] kupljeneOci =  new int[11];
		int[] kupljeneNaocare =  new int[10];
		int[] kupljeniOutfiti =  new int[11];
		int[] kupljeniSkinovi =  new int[14];

		int BrojIzabranaKapa;
		int BrojIzabraneOci;
		int BrojIzabraneNaocare;
		int BrojIzabranOutfit;
		int BrojIzabranSkin;


		int SkorZaFlappy;
		int SkorZaFoodDrop;
		int ScoreZaWatchOut;
		int ScorezaCatSpikes;
		int ScorezaJump;
		int SkorZaMastermind;
		int ScoreZaEggs;
		int ScoreZaSmash;
		int ScoreZaBubble;
		/// <summary>
		/// These counts are filled by PlayerPrefsX, which replaces these initial arrays with the
		/// arrays it returns.
		/// </summary>
		int[] kolicinaNamirnicaDrinks =  new int[8];
		int[] kolicinaNamirnicaFastFood =  new int[8];
		int[] kolicinaNamirnicaFruits =  new int[8];
		int[] kolicinaNamirnicaMeals =  new int[8];
		int[] kolicinaNamirnicaSweets =  new int[8];
		int[] kolicinaNamirnicaVeggies =  new int[8];
		int[] kolicinaNamirnicaPotions =  new int[4];


		public bool muzika;
		public bool notif;
		public bool widget;		
		bool PresaoTutorijal;

		int brojWatchOut;
		int brojJump;
		int brojSpikes;
		int brojFlappy;
		int brojFood;
		int energijaDnevnaSoba;
		int energijaKuhinjaSoba;
		int energijaKupatiloSoba;
		int energijaSpavacaSoba;
		int trenutnaVrednostCistoce;
		int UsaoMiniGames;
		int UsaoKasetofon;
		
		bool lajkovao;
		bool lajkovao_2;
		bool inviteovao;
		bool shareovao;
		bool zapratio;
		bool tvitovao;
		bool zapratio_vk;
		bool subscribovaoYouTube;
		bool subscribovao;
		int brojInvite;

		/// <summary>
		/// Fills every field from current PlayerPrefs. It also has side effects: it asks
		/// EnergyKontroler to store its values, and it adds the play time since the last count to
		/// the stored total before saving PlayerPrefs. Calling it twice therefore counts each
		/// second only once.
		/// </summary>
		public void Setuj_Podatke() {
			// SendMessage runs receivers synchronously. Anything the receiver writes to
			// PlayerPrefs before returning is therefore visible to the energy reads at the end of
			// this method.
			if (GameObject.Find ("EnergyKontroler") != null) {
				GameObject.Find ("EnergyKontroler").SendMessage("SacuvajEnergije");

			}
			// Only the presence of the key matters, not its value. When the key is absent, the
			// field keeps its default of 0, unlike the flag arrays, which use 2.
			if (PlayerPrefs.HasKey ("miniigrice")) {
				UsaoMiniGames = 1;
			}
			
			if (PlayerPrefs.HasKey ("kasetofon")) {
				UsaoKasetofon = 1;
			}
			
			DeviceID = SystemInfo.deviceUniqueIdentifier;
			// No default is given, so a missing key yields 0.
			sesija = PlayerPrefs.GetInt("Sesija");
			// Stored total time plus the time since it was last counted. For example, 100 s stored
			// plus 30 s running gives 130, which is also written back to PlayerPrefs.
			ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f); 
			// uracunatoVreme starts at 0, so the first call in a session adds the whole
			// realtimeSinceStartup. Later calls add only the time since the previous call.
			ukupnoVremeUApplikaciji = ukupnoVremeUApplikaciji + Time.realtimeSinceStartup - uracunatoVreme;
			uracunatoVreme = Time.realtimeSinceStartup;
			PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);
			PlayerPrefs.Save();
			// These defaults apply only when a key is missing. On a fresh install, the snapshot
			// carries 35 points, level 1, 1000 coins and the language "Engleski".
			br_xp = PlayerPrefs.GetInt("TrenutniPoeni", 35); 
			lvl_igraca = PlayerPrefs.GetInt("TrenutniLevel", 1);
			brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
			jezik = PlayerPrefs.GetString("jezik", "Engleski");
			OstavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava");
			
			BrojIzabranZidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
			BrojIzabranPodDnevna = PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
			BrojIzabranTepihDnevna = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
			
			// The keys with the New suffix fill the pregledao arrays, using 1 for present and 2
			// for absent.
			for (int i = 0; i < 10; i++) {
				if (PlayerPrefs.HasKey ("ZidoviDnevnaNew" + i.ToString())) {
					pregledaoZidoveDnevna[i]= 1;
				}
				else {
					pregledaoZidoveDnevna[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PodoviDnevnaNew" + i.ToString())) {
					pregledaoPodoveDnevna[i]=1;
				}
				else {
					pregledaoPodoveDnevna[i]=2;
				}
				if (PlayerPrefs.HasKey ("TepisiDnevnaNew" + i.ToString())) {
					pregledaoTepiheDnevna[i]= 1;
				}
				else {
					pregledaoTepiheDnevna[i]= 2;
				}
				
			}
			
			
			// The same presence test, on keys without the New suffix, fills the kupljeni arrays.
			for (int i = 0; i < 10; i++) {
				if (PlayerPrefs.HasKey ("ZidoviDnevna" + i.ToString())) {
					kupljeniZidoviDnevna[i]= 1;
				}
				else {
					kupljeniZidoviDnevna[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PodoviDnevna" + i.ToString())) {
					kupljeniPodoviDnevna[i]=1;
				}
				else {
					kupljeniPodoviDnevna[i]=2;
				}
				if (PlayerPrefs.HasKey ("TepisiDnevna" + i.ToString())) {
					kupljeniTepisiDnevna[i]= 1;
				}
				else {
					kupljeniTepisiDnevna[i]= 2;
				}
				
			}
			
			BrojIzabranZidKuhinja = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
			BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
			BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
			
			// The fixed bound of 20 matches these 20-slot arrays. The fridge loop below uses
			// Length because the fridge arrays hold 12 slots.
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviKuhinjaNew" + i.ToString())) {
					pregledaoZidoveKuhinja[i]= 1;
				}
				else {
					pregledaoZidoveKuhinja[i]= 2;
				}
				if (PlayerPrefs.HasKey ("StoloviKuhinjaNew" + i.ToString())) {
					pregledaoStolove[i]=1;
				}
				else {
					pregledaoStolove[i]=2;
				}
			}
			
			for (int i = 0; i < pregledaoFrizidere.Length; i++) {
				if (PlayerPrefs.HasKey ("FrizideriKuhinjaNew" + i.ToString())) {
					pregledaoFrizidere[i]= 1;
				}
				else {
					pregledaoFrizidere[i]= 2;
				}				
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviKuhinja" + i.ToString())) {
					kupljeniZidoviKuhinja[i]= 1;
				}
				else {
					kupljeniZidoviKuhinja[i]= 2;
				}
				if (PlayerPrefs.HasKey ("StoloviKuhinja" + i.ToString())) {
					kupljeniStoloviKuhinja[i]=1;
				}
				else {
					kupljeniStoloviKuhinja[i]=2;
				}
			}
			
			for (int i = 0; i < kupljeniFrizideri.Length; i++) {
				if (PlayerPrefs.HasKey ("FrizideriKuhinja" + i.ToString())) {
					kupljeniFrizideri[i]= 1;
				}
				else {
					kupljeniFrizideri[i]= 2;
				}				
			}
			
			BrojIzabranZidKupatilo = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
			BrojIzabranPodKupatilo = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
			BrojIzabranTepihKupatilo = PlayerPrefs.GetInt("SelektovanTepihKupatilo", 0);
			brojIzabranaVrata = PlayerPrefs.GetInt("SelektovanaVrataKupatilo", 0);
			
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviKupatiloNew" + i.ToString())) {
					pregledaoZidoveKupatilo[i]= 1;
				}
				else {
					pregledaoZidoveKupatilo[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PodoviKupatiloNew" + i.ToString())) {
					pregledaoPodoveKupatilo[i]=1;
				}
				else {
					pregledaoPodoveKupatilo[i]=2;
				}
				if (PlayerPrefs.HasKey ("TepisiKupatiloNew" + i.ToString())) {
					pregledaoTepiheKupatilo[i]= 1;
				}
				else {
					pregledaoTepiheKupatilo[i]= 2;
				}
				if (PlayerPrefs.HasKey ("VrataKupatiloNew" + i.ToString())) {
					pregledaoVrata[i]=1;
				}
				else {
					pregledaoVrata[i]=2;
				}
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviKupatilo" + i.ToString())) {
					kupljeniZidoviKupatilo[i]= 1;
				}
				else {
					kupljeniZidoviKupatilo[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PodoviKupatilo" + i.ToString())) {
					kupljeniPodoviKupatilo[i]=1;
				}
				else {
					kupljeniPodoviKupatilo[i]=2;
				}
				if (PlayerPrefs.HasKey ("TepisiKupatilo" + i.ToString())) {
					kupljeniTepisiKupatilo[i]= 1;
				}
				else {
					kupljeniTepisiKupatilo[i]= 2;
				}
				if (PlayerPrefs.HasKey ("VrataKupatilo" + i.ToString())) {
					kupljenaVrataKupatilo[i]=1;
				}
				else {
					kupljenaVrataKupatilo[i]=2;
				}
				
			}
			
			BrojIzabranZidSpavaca = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);
			BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);
			BrojIzabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
			
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviSpavacaNew" + i.ToString())) {
					pregledaoZidoveSpavaca[i]= 1;
				}
				else {
					pregledaoZidoveSpavaca[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PosteljinaSpavacaNew" + i.ToString())) {
					pregledaoPosteljine[i]=1;
				}
				else {
					pregledaoPosteljine[i]=2;
				}
			}
			
			for (int i = 0; i < pregledaoLampe.Length; i++) {
				if (PlayerPrefs.HasKey ("LampeSpavacaNew" + i.ToString())) {
					pregledaoLampe[i]= 1;
				}
				else {
					pregledaoLampe[i]= 2;
				}				
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (PlayerPrefs.HasKey ("ZidoviSpavaca" + i.ToString())) {
					kupljeniZidoviSpavaca[i]= 1;
				}
				else {
					kupljeniZidoviSpavaca[i]= 2;
				}
				if (PlayerPrefs.HasKey ("PosteljinaSpavaca" + i.ToString())) {
					kupljenePosteljine[i]=1;
				}
				else {
					kupljenePosteljine[i]=2;
				}
			}
			
			for (int i = 0; i < kupljeneLampe.Length; i++) {
				if (PlayerPrefs.HasKey ("LampeSpavaca" + i.ToString())) {
					kupljeneLampe[i]= 1;
				}
				else {
					kupljeneLampe[i]= 2;
				}				
			}
			// Hat, glasses and outfit default to -1, while eyes and skin default to 0.
			// Zapamti_U_Player_Prefs writes these numbers back unchanged, so a -1 survives a save
			// and load round trip.
			BrojIzabranaKapa = PlayerPrefs.GetInt("kojeKape", -1);
			BrojIzabraneOci = PlayerPrefs.GetInt("kojeOko", 0);
			BrojIzabraneNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
			BrojIzabranOutfit = PlayerPrefs.GetInt("kojeOdelo", -1);
			BrojIzabranSkin = PlayerPrefs.GetInt("kojiSkin", 0);
			
			for (int i = 0; i < pregledaoKape.Length; i++) {
				if (PlayerPrefs.HasKey ("KapeNoveNew" + i.ToString())) {
					pregledaoKape[i]= 1;
				}
				else {
					pregledaoKape[i]= 2;
				}				
			}
			
			for (int i = 0; i < pregledaoOci.Length; i++) {
				if (PlayerPrefs.HasKey ("OciNoveNew" + i.ToString())) {
					pregledaoOci[i]= 1;
				}
				else {
					pregledaoOci[i]= 2;
				}				
			}
			
			for (int i = 0; i < pregledaoNaocare.Length; i++) {
				if (PlayerPrefs.HasKey ("NaocareNoveNew" + i.ToString())) {
					pregledaoNaocare[i]= 1;
				}
				else {
					pregledaoNaocare[i]= 2;
				}				
			}
			
			for (int i = 0; i < pregledaoOutfite.Length; i++) {
				if (PlayerPrefs.HasKey ("OdelaNoviNew" + i.ToString())) {
					pregledaoOutfite[i]= 1;
				}
				else {
					pregledaoOutfite[i]= 2;
				}				
			}
			
			for (int i = 0; i < pregledaoSkinove.Length; i++) {
				if (PlayerPrefs.HasKey ("SkinNoviNew" + i.ToString())) {
					pregledaoSkinove[i]= 1;
				}
				else {
					pregledaoSkinove[i]= 2;
				}				
			}
			
			for (int i = 0; i < kupljeneKape.Length; i++) {
				if (PlayerPrefs.HasKey ("KapeNove" + i.ToString())) {
					kupljeneKape[i]= 1;
				}
				else {
					kupljeneKape[i]= 2;
				}				
			}
			
			for (int i = 0; i < kupljeneOci.Length; i++) {
				if (PlayerPrefs.HasKey ("OciNove" + i.ToString())) {
					kupljeneOci[i]= 1;
				}
				else {
					kupljeneOci[i]= 2;
				}				
			}
			
			for (int i = 0; i < kupljeneNaocare.Length; i++) {
				if (PlayerPrefs.HasKey ("NaocareNove" + i.ToString())) {
					kupljeneNaocare[i]= 1;
				}
				else {
					kupljeneNaocare[i]= 2;
				}				
			}
			
			for (int i = 0; i < kupljeniOutfiti.Length; i++) {
				if (PlayerPrefs.HasKey ("OdelaNovi" + i.ToString())) {
					kupljeniOutfiti[i]= 1;
				}
				else {
					kupljeniOutfiti[i]= 2;
				}				
			}
			
			for (int i = 0; i < kupljeniSkinovi.Length; i++) {
				if (PlayerPrefs.HasKey ("SkinNovi" + i.ToString())) {
					kupljeniSkinovi[i]= 1;
				}
				else {
					kupljeniSkinovi[i]= 2;
				}				
			}
			
			// Each high score is read from the key that its mini-game uses. Scores for different
			// games come from separate keys even where the names are similar, as with "score" and
			// "Score".
			SkorZaFlappy = PlayerPrefs.GetInt("HighScoreFlappy", 0);
			SkorZaFoodDrop = PlayerPrefs.GetInt("HighScoreVocke", 0);
			ScoreZaWatchOut = PlayerPrefs.GetInt("HighScoreWatch", 0);
			ScorezaCatSpikes = PlayerPrefs.GetInt("score", 0);
			ScorezaJump = PlayerPrefs.GetInt("PoeniBroj", 0);
			SkorZaMastermind = PlayerPrefs.GetInt("high", 0);
			ScoreZaEggs = PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn", 0);
			ScoreZaSmash = PlayerPrefs.GetInt("Score", 0);
			ScoreZaBubble = PlayerPrefs.GetInt("BestScore", 0);
			
			// The field is replaced by the array that PlayerPrefsX returns. The logging loop
			// indexes 0 through 7, so it depends on that array having at least eight elements.
			kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks",0,8);
			for (int i = 0; i < 8; i++) {
				Debug.Log ("kolicinaNamirnicaDrinksSave" + i.ToString() + " : " + kolicinaNamirnicaDrinks[i]);
			}
			kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood",0,8); 
			kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits",0,8); 
			kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals",0,8); 
			kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets",0,8); 
			kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies",0,8); 
			kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4); 
			
			// Settings are stored as 1 for on and any other value for off. A missing key falls
			// back to 1, so the setting reads as on.
			if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
				muzika = true;
			}
			else {
				muzika = false;
			}
			
			if (PlayerPrefs.GetInt ("WidgetOn", 1) == 1) {
				widget = true;
			}
			else {
				widget = false;
			}
			
			if (PlayerPrefs.GetInt ("NotificationOn", 1) == 1) {
				notif= true;
			}
			else {
				notif = false;
			}
			
			// The tutorial flag is true only if the PrikazaoReward key exists. Its stored value is
			// not examined.
			if(PlayerPrefs.HasKey ("PrikazaoReward")) { 
				PresaoTutorijal = true;
			}
			else {
				PresaoTutorijal = false;
			}
			
			
			
			// These counters have no explicit default, so a missing key yields 0.
			brojWatchOut = PlayerPrefs.GetInt("brojWatchOut");
			brojJump  = PlayerPrefs.GetInt("brojJump");
			brojSpikes = PlayerPrefs.GetInt("brojSpikes");
			brojFlappy = PlayerPrefs.GetInt("brojFlappy");
			brojFood = PlayerPrefs.GetInt("brojFood");
			
			// Each social flag is true only when its key exists. Zapamti_U_Player_Prefs mirrors
			// these flags exactly, deleting the key when a flag is false.
			if (PlayerPrefs.HasKey ("vk")) {
				zapratio_vk = true;
			}
			else {
				zapratio_vk = false; 
			}
			
			if (PlayerPrefs.HasKey ("youtube")) {
				subscribovaoYouTube = true;
			}
			else {
				subscribovaoYouTube = false; 
			}
			
			if (PlayerPrefs.HasKey ("LikeCompany")) {
				lajkovao = true;
			}
			else {
				lajkovao = false; 
			}
			
			if (PlayerPrefs.HasKey ("LikeGame")) {
				lajkovao_2 = true;
			}
			else {
				lajkovao_2 = false; 
			}
			
			if (PlayerPrefs.HasKey ("Invite")) {
				inviteovao = true;
			}
			else {
				inviteovao = false; 
			}
			
			if (PlayerPrefs.HasKey ("Share")) {
				shareovao = true;
			}
			else {
				shareovao = false; 
			}
			  
			if (PlayerPrefs.HasKey ("FollowOnTwitter")) {
				zapratio = true;
			}
			else {
				zapratio = false; 
			}
			
			if (PlayerPrefs.HasKey ("Tweet")) {
				tvitovao = true;
			}
			else {
				tvitovao = false; 
			}
			
			if (PlayerPrefs.HasKey ("emailSubscribe")) {
				subscribovao = true;
			}
			else {
				subscribovao = false; 
			}

			brojInvite = PlayerPrefs.GetInt("brojacInvajtova", 0);
			// These energy and cleanliness values come from keys that EnergyKontroler may have
			// just updated through the SacuvajEnergije message at the top of this method. The
			// numbers here are used only when a key is missing.
			energijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 25);
			energijaKuhinjaSoba = PlayerPrefs.GetInt("EnergijaKuhinja", 55);
			energijaKupatiloSoba = PlayerPrefs.GetInt("EnergijaKupatilo", 65);
			energijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85);
			trenutnaVrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 90);

			Debug.Log ("SNIMAJU SE  PODACI ZA SPAVANJE SA VREDNOST " + this.OstavljenDaSpava);
		}
		/// <summary>
		/// Writes the snapshot back into PlayerPrefs. For flag arrays, only slots equal to 1 set a
		/// key, and existing keys are never removed, so a restore merges with what the device
		/// already has. For example, if kupljeneKape[3] is 2 but KapeNove3 already exists, that key
		/// stays. Tutorial and social flags differ: a false flag deletes its key, so those keys end
		/// up matching the snapshot exactly.
		/// </summary>
		public void Zapamti_U_Player_Prefs() {

			// A value of 0 leaves any existing miniigrice key alone. This method never removes
			// that key.
			if (this.UsaoMiniGames == 1) {
				PlayerPrefs.SetString ("miniigrice", "aaa");  }
			
			if (this.UsaoKasetofon == 1) {
				PlayerPrefs.SetString ("kasetofon", "aaa");  
				}
	
			// The timestamp recorded is the moment of restoring, not of saving. DateTime.ToBinary
			// returns a long, which is stored as a string because PlayerPrefs has no long setter.
			PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
			// This key is written on every restore, regardless of the snapshot's contents.
			PlayerPrefs.SetString ("pokrenuonekad", "aaa");
			PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", this.ukupnoVremeUApplikaciji); 
			PlayerPrefs.SetInt ("TrenutniLevel", this.lvl_igraca);
			PlayerPrefs.SetInt ("TrenutniPoeni", br_xp);
			PlayerPrefs.SetInt ("brojKoina", this.brojKoina);
			PlayerPrefs.SetInt ("Sesija", sesija);
			PlayerPrefs.SetString("jezik", jezik);
			PlayerPrefs.SetString("OstavljenDaSpava", this.OstavljenDaSpava);
			Debug.Log ("UCITANI PODACI ZA SPAVANJE SA VREDNOST " + PlayerPrefs.GetString("OstavljenDaSpava"));
			
			PlayerPrefs.SetInt("SelektovanZidDnevna", this.BrojIzabranZidDnevna);
			PlayerPrefs.SetInt("SelektovanPodDnevna", this.BrojIzabranPodDnevna);
			PlayerPrefs.SetInt("SelektovanTepihDnevna", this.BrojIzabranTepihDnevna);
			
			// These loops index with fixed bounds, 10 here and 20 in later loops. Deserialized
			// arrays keep their saved lengths, so a snapshot whose arrays are shorter would throw
			// IndexOutOfRangeException partway through, after earlier keys were already written.
			for (int i = 0; i < 10; i++) {
				if (this.pregledaoZidoveDnevna[i]== 1) {
					PlayerPrefs.SetString ("ZidoviDnevnaNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoPodoveDnevna[i]==1) {
					PlayerPrefs.SetString ("PodoviDnevnaNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoTepiheDnevna[i]== 1) {
					PlayerPrefs.SetString ("TepisiDnevnaNew" + i.ToString(), "aaa");
				}
				
			}
			
			
			for (int i = 0; i < 10; i++) {
				if (this.kupljeniZidoviDnevna[i]== 1) {
					PlayerPrefs.SetString ("ZidoviDnevna" + i.ToString(), "aaa");
				}
				
				if (this.kupljeniPodoviDnevna[i]==1) {
					PlayerPrefs.SetString ("PodoviDnevna" + i.ToString(), "aaa");
				}
				
				if (this.kupljeniTepisiDnevna[i]== 1) {
					PlayerPrefs.SetString ("TepisiDnevna" + i.ToString(), "aaa");
				}
				
			}
			
			PlayerPrefs.SetInt("SelektovanZidKuhinja", this.BrojIzabranZidKuhinja);
			PlayerPrefs.SetInt("SelektovanStoKuhinja", this.BrojIzabranSto);
			PlayerPrefs.SetInt("SelektovanFriziderKuhinja", this.BrojIzabranFrizider);
			
			for (int i = 0; i < 20; i++) {
				if (this.pregledaoZidoveKuhinja[i]== 1) {
					PlayerPrefs.SetString ("ZidoviKuhinjaNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoStolove[i]==1) {
					PlayerPrefs.SetString ("StoloviKuhinjaNew" + i.ToString(), "aaa");
				}
			}
			
			// The fridge, lamp and wardrobe loops use each array's own Length, so they follow
			// whatever length the snapshot carries.
			for (int i = 0; i < pregledaoFrizidere.Length; i++) {
				if (this.pregledaoFrizidere[i]== 1) {
					PlayerPrefs.SetString ("FrizideriKuhinjaNew" + i.ToString(), "aaa");
				}
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (this.kupljeniZidoviKuhinja[i]== 1) {
					PlayerPrefs.SetString ("ZidoviKuhinja" + i.ToString(), "aaa");
				}
				
				if (this.kupljeniStoloviKuhinja[i]==1) {
					PlayerPrefs.SetString ("StoloviKuhinja" + i.ToString(), "aaa");
				}
				
			}
			
			for (int i = 0; i < kupljeniFrizideri.Length; i++) {
				if (this.kupljeniFrizideri[i]== 1) {
					PlayerPrefs.SetString ("FrizideriKuhinja" + i.ToString(), "aaa");
				}
			}
			
			
			PlayerPrefs.SetInt("SelektovanZidKupatilo", this.BrojIzabranZidKupatilo);
			PlayerPrefs.SetInt("SelektovanPodKupatilo", this.BrojIzabranPodKupatilo);
			PlayerPrefs.SetInt("SelektovanTepihKupatilo", this.BrojIzabranTepihKupatilo);
			PlayerPrefs.SetInt("SelektovanaVrataKupatilo", this.brojIzabranaVrata);
			
			
			for (int i = 0; i < 20; i++) {
				if (this.pregledaoZidoveKupatilo[i]== 1) {
					PlayerPrefs.SetString ("ZidoviKupatiloNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoPodoveKupatilo[i]==1) {
					PlayerPrefs.SetString ("PodoviKupatiloNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoTepiheKupatilo[i]== 1) {
					PlayerPrefs.SetString ("TepisiKupatiloNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoVrata[i]==1) {
					PlayerPrefs.SetString ("VrataKupatiloNew" + i.ToString(), "aaa");
				}
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (this.kupljeniZidoviKupatilo[i]== 1) {
					PlayerPrefs.SetString ("ZidoviKupatilo" + i.ToString(), "aaa");
				}
				
				if (this.kupljeniPodoviKupatilo[i]==1) {
					PlayerPrefs.SetString ("PodoviKupatilo" + i.ToString(), "aaa");
				}
				
				if (this.kupljeniTepisiKupatilo[i]== 1) {
					PlayerPrefs.SetString ("TepisiKupatilo" + i.ToString(), "aaa");
				}
				
				if (this.kupljenaVrataKupatilo[i]==1) {
					PlayerPrefs.SetString ("VrataKupatilo" + i.ToString(), "aaa");
				}
			}
			
			
			PlayerPrefs.SetInt("SelektovanZidSpavaca", this.BrojIzabranZidSpavaca);
			PlayerPrefs.SetInt("SelektovanaPosteljina", this.BrojIzabranaPosteljina);
			PlayerPrefs.SetInt("SelektovanaLampa", this.BrojIzabranaLampa);
			
			for (int i = 0; i < 20; i++) {
				if (this.pregledaoZidoveSpavaca[i]== 1) {
					PlayerPrefs.SetString ("ZidoviSpavacaNew" + i.ToString(), "aaa");
				}
				
				if (this.pregledaoPosteljine[i]==1) {
					PlayerPrefs.SetString ("PosteljinaSpavacaNew" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < pregledaoLampe.Length; i++) {
				if (this.pregledaoLampe[i]== 1) {
					PlayerPrefs.SetString ("LampeSpavacaNew" + i.ToString(), "aaa");
				}
			}
			
			
			for (int i = 0; i < 20; i++) {
				if (this.kupljeniZidoviSpavaca[i]== 1) {
					PlayerPrefs.SetString ("ZidoviSpavaca" + i.ToString(), "aaa");
				}
				
				if (this.kupljenePosteljine[i]==1) {
					PlayerPrefs.SetString ("PosteljinaSpavaca" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < kupljeneLampe.Length; i++) {
				if (this.kupljeneLampe[i]== 1) {
					PlayerPrefs.SetString ("LampeSpavaca" + i.ToString(), "aaa");
				}
			}
			// The selected indices are written as-is, with no range check, including the -1
			// defaults read by Setuj_Podatke.
			PlayerPrefs.SetInt("kojeKape", this.BrojIzabranaKapa);
			PlayerPrefs.SetInt("kojeOko", this.BrojIzabraneOci);
			PlayerPrefs.SetInt("KojeNaocare", this.BrojIzabraneNaocare);
			PlayerPrefs.SetInt("kojeOdelo", this.BrojIzabranOutfit);
			PlayerPrefs.SetInt("kojiSkin", this.BrojIzabranSkin);
			
			for (int i = 0; i < pregledaoKape.Length; i++) {
				if (this.pregledaoKape[i]== 1) {
					PlayerPrefs.SetString ("KapeNoveNew" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < pregledaoOci.Length; i++) {
				if (this.pregledaoOci[i]== 1) {
					PlayerPrefs.SetString ("OciNoveNew" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < pregledaoNaocare.Length; i++) {
				if (this.pregledaoNaocare[i]== 1) {
					PlayerPrefs.SetString ("NaocareNoveNew" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < pregledaoOutfite.Length; i++) {
				if (this.pregledaoOutfite[i]== 1) {
					PlayerPrefs.SetString ("OdelaNoviNew" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < pregledaoSkinove.Length; i++) {
				if (this.pregledaoSkinove[i]== 1) {
					PlayerPrefs.SetString ("SkinNoviNew" + i.ToString(), "aaa");
				}
			}
			
			
			for (int i = 0; i < kupljeneKape.Length; i++) {
				if (this.kupljeneKape[i]== 1) {
					PlayerPrefs.SetString ("KapeNove" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < kupljeneOci.Length; i++) {
				if (this.kupljeneOci[i]== 1) {
					PlayerPrefs.SetString ("OciNove" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < kupljeneNaocare.Length; i++) {
				if (this.kupljeneNaocare[i]== 1) {
					PlayerPrefs.SetString ("NaocareNove" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < kupljeniOutfiti.Length; i++) {
				if (this.kupljeniOutfiti[i]== 1) {
					PlayerPrefs.SetString ("OdelaNovi" + i.ToString(), "aaa");
				}
			}
			
			for (int i = 0; i < kupljeniSkinovi.Length; i++) {
				if (this.kupljeniSkinovi[i]== 1) {
					PlayerPrefs.SetString ("SkinNovi" + i.ToString(), "aaa");
				}
			}
						
			// Each score goes back to the same key it was read from in Setuj_Podatke, so the
			// running mini-games read the restored value directly from these keys.
			PlayerPrefs.SetInt("HighScoreFlappy", this.SkorZaFlappy);
			PlayerPrefs.SetInt("HighScoreVocke", this.SkorZaFoodDrop);
			PlayerPrefs.SetInt("HighScoreWatch", this.ScoreZaWatchOut);
			PlayerPrefs.SetInt("score", this.ScorezaCatSpikes);
			PlayerPrefs.SetInt("PoeniBroj", this.ScorezaJump);
			PlayerPrefs.SetInt("high", this.SkorZaMastermind);
			PlayerPrefs.SetInt("TrenutniHighScoreNoviDizajn", this.ScoreZaEggs);
			PlayerPrefs.SetInt("Score", this.ScoreZaSmash);
			PlayerPrefs.SetInt("BestScore", this.ScoreZaBubble);
			
			// The logging loop indexes 0 through 7 of the restored array, so it needs at least
			// eight elements.
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", this.kolicinaNamirnicaDrinks);
			for (int i = 0; i < 8; i++) {
				Debug.Log ("kolicinaNamirnicaDrinksLoad" + i.ToString() + " : " + kolicinaNamirnicaDrinks[i]);
			}
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood", this.kolicinaNamirnicaFastFood);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", this.kolicinaNamirnicaFruits);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals", this.kolicinaNamirnicaMeals);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", this.kolicinaNamirnicaSweets);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies", this.kolicinaNamirnicaVeggies);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", this.kolicinaNamirnicaPotions);
			
			// Off is written as 2. That matches the read side, which treats any value other than 1
			// as off.
			if (muzika) {
				PlayerPrefs.SetInt ("MuzikaOn", 1);
			}
			else {
				PlayerPrefs.SetInt ("MuzikaOn", 2);

			}
			
			if (widget) {
				PlayerPrefs.SetInt ("WidgetOn", 1);
			}
			else {
				PlayerPrefs.SetInt ("WidgetOn", 2);
				
			}
			
			if (notif) {
				PlayerPrefs.SetInt ("NotificationOn", 1);
			}
			else {
				PlayerPrefs.SetInt ("NotificationOn", 2);
				
			}
			
			// These static fields receive the restored settings directly, so code that already
			// read them sees the new values without reading PlayerPrefs again.
			SettingsEkran.muzika = this.muzika;
			SettingsEkran.widget = this.widget;
			Komunikacija.notifDozvojene = this.notif;
			
			
			// When the flag is false, the key is deleted, not left in place. This keeps the
			// tutorial state identical to the snapshot.
			if (PresaoTutorijal) {
				PlayerPrefs.SetString("PrikazaoReward", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("PrikazaoReward");

			PlayerPrefs.SetInt("brojWatchOut", this.brojWatchOut);
			PlayerPrefs.SetInt("brojJump", this.brojJump);
			PlayerPrefs.SetInt("brojSpikes", this.brojSpikes);
			PlayerPrefs.SetInt("brojFlappy", this.brojFlappy);
			PlayerPrefs.SetInt("brojFood", this.brojFood);
			
			// Each social flag either sets its key or deletes it. A restore can therefore clear a
			// flag that was set on this device.
			if (zapratio_vk) {
				PlayerPrefs.SetString("vk", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("vk");
			
			if (subscribovaoYouTube) {
				PlayerPrefs.SetString("youtube", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("youtube");
			
			if (lajkovao) {
				PlayerPrefs.SetString("LikeCompany", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("LikeCompany");
			
			if (lajkovao_2) {
				PlayerPrefs.SetString("LikeGame", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("LikeGame");
			
			if (inviteovao) {
				PlayerPrefs.SetString("Invite", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("Invite");
			
			if (shareovao) {
				PlayerPrefs.SetString("Share", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("Share");
			
			if (zapratio) {
				PlayerPrefs.SetString("FollowOnTwitter", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("FollowOnTwitter");
			
			if (tvitovao) {
				PlayerPrefs.SetString("Tweet", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("Tweet");
			
			if (subscribovao) {
				PlayerPrefs.SetString("emailSubscribe", "aaa");
				
			}
			
			else 
				PlayerPrefs.DeleteKey ("emailSubscribe");
			
			
			// The energy and cleanliness fields read at the end of Setuj_Podatke go back to the
			// same keys here, so EnergyKontroler data round-trips through the snapshot.
			PlayerPrefs.SetInt("brojacInvajtova", this.brojInvite);
			PlayerPrefs.SetInt("EnergijaSobaIgra", this.energijaDnevnaSoba);
			PlayerPrefs.SetInt("EnergijaKuhinja", this.energijaKuhinjaSoba);
			PlayerPrefs.SetInt("EnergijaKupatilo", this.energijaKupatiloSoba);
			PlayerPrefs.SetInt("EnergijaSpavacaSoba", this.energijaSpavacaSoba);
			PlayerPrefs.SetInt("trenutnaVrednostCistoce", this.trenutnaVrednostCistoce);
			
			
		}

    }

}
