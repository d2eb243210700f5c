/*
 * Tracks the player's level and points, saves both to PlayerPrefs, and fills the level-up and info
 * screens from the per-level nizItema table with texts, coin rewards and icons. Each frame Update
 * turns Poeni into a fraction of the current level's threshold, eases a bar toward it and writes
 * it to the _Cutoff of LevelCuttOfMat. Once the eased value passes 0.98, ProveriPoene starts a
 * delayed PovecaLevelZa, which calls PovecajLevel at most once until OmoguciPovecanjeLevela
 * reopens the gate. PovecajLevel clears the points, saves the new level, logs it, opens a level-up
 * screen and sets the video reward.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LevelKontroler : MonoBehaviour {
	/// <summary>
	/// One row of the per-level table, editable in the Inspector; the entry at index i is used only
	/// when its level equals i+1. rbTekst1 and rbTekst2 are text numbers passed to
	/// xml.VratiMiTekst, brNovcica is the coin reward that is shown and granted, and icon1 and
	/// icon2 choose the icons.
	/// </summary>
	[System.Serializable]
	public class LevelItem
	{
		public string imeItema;
		public int level;
		public int rbTekst1;
		public int rbTekst2;
		public int brNovcica;
		public Ikonica icon1;
		public Ikonica icon2;
	}
	
	/// <summary>
	/// Icon kinds, with implicit values 0 to 13 in declaration order. The screens map each kind to
	/// a child index equal to its value, except that Lampa goes to 12 and Hrana to 13, so the icon
	/// GameObject arrays must follow that order.
	/// </summary>
	public enum Ikonica 
	{
		Kape,Naocare, Oci, Skin, Outfit,
		Tepih, Pod, Pozadina, Kupatilo, Kuhinja,
		Frizider, Spavaca, Hrana, Lampa
	}
	
	/// <summary>
	/// Supplies the displayed texts; it is queried with the rbTekst numbers from nizItema.
	/// </summary>
	public xmlParser xml;	
	/// <summary>
	/// Indexed by level-1 for the current level and by level for the next one, so levels up to 68
	/// need at least 68 entries.
	/// </summary>
	public LevelItem [] nizItema;
	
	/// <summary>
	/// Groups 1 and 2 of the level-up screen; groups 3 and 4 below belong to the info screen. Any
	/// index up to 13 can be requested.
	/// </summary>
	public GameObject[] IkoniceLevelUp1;
	public GameObject[] IkoniceLevelUp2;
	
	public GameObject[] IkoniceInfo1;
	public GameObject[] IkoniceInfo2;
	
	public TextMesh LevelUpEkranTekst1;
	public TextMesh LevelUpEkranTekst2;
	public TextMesh NovacTekst;
	public TextMesh NovacTekstSenka;
	
	/// <summary>
	/// Update sets its _Cutoff to 1 minus the eased progress, and this draws the progress bar.
	/// </summary>
	public Material LevelCuttOfMat;
	public TextMesh LevelTXT;
	public TextMesh LevelCongradTxt;
	public TextMesh LevelCongradTxt1;
	public TextMesh trenutniNivoInfoEkran;
	public TextMesh trenutniNivoInfoEkranIza;
	public TextMesh sledeciNivoInfoEkran;
	public TextMesh sledeciNivoInfoEkranIza;
	
	public TextMesh InfoEkranTekst1;
	public TextMesh InfoEkranTekst2;
	
	/// <summary>
	/// Static, so the current level is shared by every instance and outlives scene loads; Start
	/// reloads it from the TrenutniLevel key.
	/// </summary>
	public static int level = 1;
	/// <summary>
	/// Points needed to leave each level, read at index level-1. Its 68 entries cover levels 1 to
	/// 68, and from level 69 on the code uses a fixed 5000 instead. For example, level 2 needs 100
	/// points.
	/// </summary>
	private float[] MaxPoeniLevel =
	{20,100,150,200,250,300,350,
		400,400,400,450,500,500,550,600,
		600,600,600,650,700,750,750,750,800,
		800,800,800,800,800,800,850,850,
		850,900,900,900,900,900,900,900,950,
		950,950,950,1000,1000,1000,1000,1000,
		1000,1050,1050,1050,1050,1100,1100,1100,
		1100,1150,1150,1200,1200,1200,1300,1300,
		1400,1400,1500
	};
	/// <summary>
	/// Points toward the next level; they are saved under TrenutniPoeni on every change.
	/// </summary>
	private  int Poeni;
	/// <summary>
	/// Eased progress fraction shown by the bar; PovecajLevel resets it to 0 so the bar empties.
	/// </summary>
	private float OdnosTemp;
	/// <summary>
	/// Gate that lets PovecaLevelZa raise the level only once. Start and OmoguciPovecanjeLevela set
	/// it back to true.
	/// </summary>
	bool jednom = true;
	
	public TextMesh NaNivouLevelUpNovi1;
	private Komunikacija kom;
	
	/// <summary>
	/// Test-mode switch. When it is true, OnEnable rebuilds the screens, the screen methods arm
	/// test after half a second, the Y key then forces a level-up, and PovecajLevel skips
	/// UpaliLevelUp.
	/// </summary>
	bool zaTestiranje = false;
	/// <summary>
	/// VratiTest sets it and Update clears it when Y forces a level-up.
	/// </summary>
	bool test = false;
	
	/// <summary>
	/// Redraws the texts, coin labels and icons for the current level through ProveriZaLevele2,
	/// which grants no coins, so it can be called repeatedly. It does nothing from level 69 on,
	/// where no table entry exists.
	/// </summary>
	public void PodesiJezik()
	{
		if (level < 69)
		{
			ProveriZaLevele2 (level);
		}
	}
	
	/// <summary>
	/// In test mode only, rebuilds the screens each time the object is enabled; this path goes
	/// through ProveriZaLevele and so adds the level's coin reward.
	/// </summary>
	void OnEnable()
	{
		if (zaTestiranje == true)
		{
			ProveriZaLevele (level);
		}
	}
	
	/// <summary>
	/// Target progress fraction, recomputed every frame in Update.
	/// </summary>
	float pomlevel;
	
	
	void Start() 
	{
		jednom = true;
		// The saved level must be read before ProveriZaLevele2 runs, because that method indexes
		// nizItema with it. A saved level of 0 or less would index out of range.
		level = PlayerPrefs.GetInt ("TrenutniLevel",1);
		// Levels from 69 up have no table entry, so the screens are not filled for them.
		if (level < 69)
		{
			ProveriZaLevele2 (level);
		}
		LevelTXT.text = "" + level;
		NaNivouLevelUpNovi1.text = "" + level;
		
		// The info screen shows the current level and the next one, each written to two TextMesh
		// fields.
		trenutniNivoInfoEkran.text = "" + level;
		trenutniNivoInfoEkranIza.text = "" + level;
		sledeciNivoInfoEkran.text = "" + (level+1);
		sledeciNivoInfoEkranIza.text = "" + (level+1);
		
		// Points default to 10 when nothing has been saved.
		Poeni=PlayerPrefs.GetInt ("TrenutniPoeni",10);
}
	
	/// <summary>
	/// Adds a points step that grows with the level: 10 below level 5, 100 for levels 5 to 9, and
	/// 200 from level 10 on (both remaining branches add 200).
	/// </summary>
	void PovecajTemp()
	{
		if (level < 5)
		{
			PovecajPoene(10);
		}else if (level < 10)
		{
			PovecajPoene(100);
		}else if (level < 15)
		{
			PovecajPoene (200);
		}else
		{
			PovecajPoene(200);
		}
	}
	
	/// <summary>
	/// Adds broj to the points and saves them at once; the level-up itself is detected later by
	/// Update, not here.
	/// </summary>
	public void PovecajPoene(int broj)
	{
		Poeni += broj;
		PlayerPrefs.SetInt ("TrenutniPoeni",Poeni);
	}
	
	
	/// <summary>
	/// Update calls this on every frame the eased bar is above 0.98, so it may start many
	/// PovecaLevelZa coroutines, and the jednom gate lets only one of them count. The threshold is
	/// checked again against the raw Poeni, so the bar alone cannot cause a level-up.
	/// </summary>
	void ProveriPoene()
	{
		float pauza = 0f;
		// The wait is 1.5 seconds while KontrolaProtokaKrozEkrane.uKuhinji is set, and none
		// otherwise.
		if (KontrolaProtokaKrozEkrane.uKuhinji == true)
		{
			pauza = 1.5f;
		}else
		{
			pauza = 0f;
		}
		if (level < 69)
		{
			// Example: at level 3, 150 points meet MaxPoeniLevel[2] = 150.
			if (Poeni >= MaxPoeniLevel [(level-1)])
			{
				// The coroutine is started by name, so this string must match the method name.
				StartCoroutine ("PovecaLevelZa", pauza);
			}
		}else
		{
			if (Poeni >= 5000)
			{
				StartCoroutine ("PovecaLevelZa", pauza);
			}
		}
		
		
	}
	
	/// <summary>
	/// Waits pauza seconds, then raises the level only if the gate is still open, closing the gate
	/// first.
	/// </summary>
	IEnumerator PovecaLevelZa(float pauza)
	{
		yield return new WaitForSeconds(pauza);
		{
			if (jednom)
			{
				jednom = false;
				PovecajLevel ();
			}
		}
	}
	
	/// <summary>
	/// Reopens the gate; until it is called after a level-up, no further level-up by points can
	/// happen.
	/// </summary>
	public void OmoguciPovecanjeLevela()
	{
		jednom = true;
	}
	
	/// <summary>
	/// Advances one level: it clears the points, logs the event, updates every level label, saves
	/// both keys and empties the bar. Below level 69 it opens the level-up screen and refreshes
	/// texts and icons, which also grants the table's coins. From level 69 on it opens the other
	/// screen and grants a flat 1000 coins.
	/// </summary>
	void PovecajLevel()
	{
		Poeni = 0;
		level ++;		
		// Komunikacija is looked up on every level-up. If it is not found, kom keeps any earlier
		// reference, and logging is skipped while kom is null.
		if (GameObject.Find ("Komunikacija") != null)
		{
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		
		if (kom != null)
		{
			kom.LogujFBDogadjajSaParametrom ("Dosao Na Nivo", level);
		}
		if (kom != null)
		{
			kom.LogujFlurryDogadjaj("Dosao Na Nivo " + level.ToString());
		}
		
		LevelTXT.text = "" + level;
		NaNivouLevelUpNovi1.text = "" + level;
		LevelCongradTxt.text = "" + level;
		LevelCongradTxt1.text = "" + level;
		trenutniNivoInfoEkran.text = "" + level;
		trenutniNivoInfoEkranIza.text = "" + level;
		sledeciNivoInfoEkran.text = "" + (level+1);
		sledeciNivoInfoEkranIza.text = "" + (level+1);
		PlayerPrefs.SetInt ("TrenutniLevel",level);
		PlayerPrefs.SetInt ("TrenutniPoeni", 0);
		OdnosTemp = 0;
		if (level < 69)
		{
			if (zaTestiranje == false)
			{
	
				// SendMessage is called on the result of GameObject.Find, so an object with this
				// name must exist in the scene.
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliLevelUp");
			}
			// This runs after level++, so the screens describe the level just reached.
			ProveriZaLevele (level);
		}else
		{
			
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliLevelUpNovi");
			CoinsKontroler.brojKoina +=1000;
		}
		// The video reward rises by 100 every five levels, capped at 500. Example: level 7 gives
		// 100 + (6/5)*100 = 200 by integer division, and level 26 gives 600, which is clamped to
		// 500.
		Komunikacija.dobitakVideo = 100 +((level-1)/5)*100;
		if (Komunikacija.dobitakVideo >= 500)
		{
			Komunikacija.dobitakVideo = 500;
		}
		
	}
	
		/// <summary>
		/// Fills the level-up screen for kojiLevel and the info screen for the next level, and
		/// grants that level's coins. It acts only when the table entry at kojiLevel-1 carries that
		/// level number, and kojiLevel must be 1 to 68. For level 68 the next-level parts are
		/// skipped, because no entry follows.
		/// </summary>
		void ProveriZaLevele(int kojiLevel)
		{
			if (nizItema [kojiLevel - 1].level == kojiLevel) 
			{
				LevelUpEkranTekst1.text = xml.VratiMiTekst (nizItema [kojiLevel - 1].rbTekst1);
				LevelUpEkranTekst2.text = xml.VratiMiTekst (nizItema [kojiLevel - 1].rbTekst2);
				if (kojiLevel < 68) 
				{
					InfoEkranTekst1.text = xml.VratiMiTekst (nizItema [(kojiLevel)].rbTekst1);
					InfoEkranTekst2.text = xml.VratiMiTekst (nizItema [(kojiLevel)].rbTekst2);
				}
				
				
				NovacTekst.text = "" + nizItema [kojiLevel - 1].brNovcica;
				NovacTekstSenka.text = "" + nizItema [kojiLevel - 1].brNovcica;
				// Coins are added here, so each call grants the reward again.
				CoinsKontroler.brojKoina += nizItema [kojiLevel - 1].brNovcica;
				
				// Comparing with 0 selects Kape, the first kind.
				if (nizItema [kojiLevel - 1].icon1 == 0) 
				{
					PodesiIkonicuLevelUp (1, 0);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Naocare) {
					PodesiIkonicuLevelUp (1, 1);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Oci) {
					PodesiIkonicuLevelUp (1, 2);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Skin) {
					PodesiIkonicuLevelUp (1, 3);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Outfit) {
					PodesiIkonicuLevelUp (1, 4);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Tepih) {
					PodesiIkonicuLevelUp (1, 5);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Pod) {
					PodesiIkonicuLevelUp (1, 6);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Pozadina) {
					PodesiIkonicuLevelUp (1, 7);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Kupatilo) {
					PodesiIkonicuLevelUp (1, 8);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Kuhinja) {
					PodesiIkonicuLevelUp (1, 9);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Frizider) {
					PodesiIkonicuLevelUp (1, 10);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Spavaca) {
					PodesiIkonicuLevelUp (1, 11);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Lampa) {
					PodesiIkonicuLevelUp (1, 12);
				} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Hrana) {
					PodesiIkonicuLevelUp (1, 13);
				}
				
				if (nizItema [kojiLevel - 1].icon2 == 0) 
				{
					PodesiIkonicuLevelUp (2, 0);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Naocare) {
					PodesiIkonicuLevelUp (2, 1);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Oci) {
					PodesiIkonicuLevelUp (2, 2);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Skin) {
					PodesiIkonicuLevelUp (2, 3);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Outfit) {
					PodesiIkonicuLevelUp (2, 4);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Tepih) {
					PodesiIkonicuLevelUp (2, 5);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Pod) {
					PodesiIkonicuLevelUp (2, 6);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Pozadina) {
					PodesiIkonicuLevelUp (2, 7);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Kupatilo) {
					PodesiIkonicuLevelUp (2, 8);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Kuhinja) {
					PodesiIkonicuLevelUp (2, 9);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Frizider) {
					PodesiIkonicuLevelUp (2, 10);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Spavaca) {
					PodesiIkonicuLevelUp (2, 11);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Lampa) {
					PodesiIkonicuLevelUp (2, 12);
				} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Hrana) {
					PodesiIkonicuLevelUp (2, 13);
				}
				
				
				// Groups 3 and 4 show the icons of the next level, read from entry kojiLevel.
				if (kojiLevel < 68) {
					if (nizItema [kojiLevel].icon1 == 0) {
						PodesiIkonicuLevelUp (3, 0);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Naocare) {
						PodesiIkonicuLevelUp (3, 1);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Oci) {
						PodesiIkonicuLevelUp (3, 2);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Skin) {
						PodesiIkonicuLevelUp (3, 3);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Outfit) {
						PodesiIkonicuLevelUp (3, 4);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Tepih) {
						PodesiIkonicuLevelUp (3, 5);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Pod) {
						PodesiIkonicuLevelUp (3, 6);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Pozadina) {
						PodesiIkonicuLevelUp (3, 7);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Kupatilo) {
						PodesiIkonicuLevelUp (3, 8);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Kuhinja) {
						PodesiIkonicuLevelUp (3, 9);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Frizider) {
						PodesiIkonicuLevelUp (3, 10);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Spavaca) {
						PodesiIkonicuLevelUp (3, 11);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Lampa) {
						PodesiIkonicuLevelUp (3, 12);
					} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Hrana) {
						PodesiIkonicuLevelUp (3, 13);
					}
					if (nizItema [kojiLevel].icon2 == 0) {
						PodesiIkonicuLevelUp (4, 0);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Naocare) {
						PodesiIkonicuLevelUp (4, 1);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Oci) {
						PodesiIkonicuLevelUp (4, 2);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Skin) {
						PodesiIkonicuLevelUp (4, 3);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Outfit) {
						PodesiIkonicuLevelUp (4, 4);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Tepih) {
						PodesiIkonicuLevelUp (4, 5);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Pod) {
						PodesiIkonicuLevelUp (4, 6);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Pozadina) {
						PodesiIkonicuLevelUp (4, 7);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Kupatilo) {
						PodesiIkonicuLevelUp (4, 8);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Kuhinja) {
						PodesiIkonicuLevelUp (4, 9);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Frizider) {
						PodesiIkonicuLevelUp (4, 10);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Spavaca) {
						PodesiIkonicuLevelUp (4, 11);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Lampa) {
						PodesiIkonicuLevelUp (4, 12);
					} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Hrana) {
						PodesiIkonicuLevelUp (4, 13);
					}
				}
				
			}
			
			// In test mode, arms the Y key after half a second.
			if (zaTestiranje == true)
			{
				StartCoroutine ("VratiTest");
			}
	}
	
	/// <summary>
	/// Does the same screen update as ProveriZaLevele but adds no coins; Start and PodesiJezik use
	/// it to redraw the current state.
	/// </summary>
	void ProveriZaLevele2(int kojiLevel)
	{
		
			if (nizItema [kojiLevel - 1].level == kojiLevel) 
		{
			LevelUpEkranTekst1.text = xml.VratiMiTekst (nizItema [kojiLevel - 1].rbTekst1);
			LevelUpEkranTekst2.text = xml.VratiMiTekst (nizItema [kojiLevel - 1].rbTekst2);
			if (kojiLevel < 68)
			{
				InfoEkranTekst1.text = xml.VratiMiTekst (nizItema [(kojiLevel)].rbTekst1);
				InfoEkranTekst2.text = xml.VratiMiTekst (nizItema [(kojiLevel)].rbTekst2);
			}
			
			
			NovacTekst.text = "" + nizItema [kojiLevel - 1].brNovcica;
			NovacTekstSenka.text = "" + nizItema [kojiLevel - 1].brNovcica;
			
			if (nizItema [kojiLevel - 1].icon1 == 0) 
			{
				PodesiIkonicuLevelUp (1, 0);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Naocare) {
				PodesiIkonicuLevelUp (1, 1);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Oci) {
				PodesiIkonicuLevelUp (1, 2);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Skin) {
				PodesiIkonicuLevelUp (1, 3);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Outfit) {
				PodesiIkonicuLevelUp (1, 4);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Tepih) {
				PodesiIkonicuLevelUp (1, 5);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Pod) {
				PodesiIkonicuLevelUp (1, 6);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Pozadina) {
				PodesiIkonicuLevelUp (1, 7);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Kupatilo) {
				PodesiIkonicuLevelUp (1, 8);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Kuhinja) {
				PodesiIkonicuLevelUp (1, 9);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Frizider) {
				PodesiIkonicuLevelUp (1, 10);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Spavaca) {
				PodesiIkonicuLevelUp (1, 11);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Lampa) {
				PodesiIkonicuLevelUp (1, 12);
			} else if (nizItema [kojiLevel - 1].icon1 == LevelKontroler.Ikonica.Hrana) {
				PodesiIkonicuLevelUp (1, 13);
			}
			
			if (nizItema [kojiLevel - 1].icon2 == 0) 
			{
				PodesiIkonicuLevelUp (2, 0);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Naocare) {
				PodesiIkonicuLevelUp (2, 1);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Oci) {
				PodesiIkonicuLevelUp (2, 2);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Skin) {
				PodesiIkonicuLevelUp (2, 3);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Outfit) {
				PodesiIkonicuLevelUp (2, 4);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Tepih) {
				PodesiIkonicuLevelUp (2, 5);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Pod) {
				PodesiIkonicuLevelUp (2, 6);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Pozadina) {
				PodesiIkonicuLevelUp (2, 7);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Kupatilo) {
				PodesiIkonicuLevelUp (2, 8);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Kuhinja) {
				PodesiIkonicuLevelUp (2, 9);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Frizider) {
				PodesiIkonicuLevelUp (2, 10);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Spavaca) {
				PodesiIkonicuLevelUp (2, 11);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Lampa) {
				PodesiIkonicuLevelUp (2, 12);
			} else if (nizItema [kojiLevel - 1].icon2 == LevelKontroler.Ikonica.Hrana) {
				PodesiIkonicuLevelUp (2, 13);
			}
			
			if (kojiLevel < 68)
			{ 
				if (nizItema [kojiLevel].icon1 == 0) 
				{
					PodesiIkonicuLevelUp (3, 0);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Naocare) {
					PodesiIkonicuLevelUp (3, 1);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Oci) {
					PodesiIkonicuLevelUp (3, 2);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Skin) {
					PodesiIkonicuLevelUp (3, 3);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Outfit) {
					PodesiIkonicuLevelUp (3, 4);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Tepih) {
					PodesiIkonicuLevelUp (3, 5);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Pod) {
					PodesiIkonicuLevelUp (3, 6);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Pozadina) {
					PodesiIkonicuLevelUp (3, 7);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Kupatilo) {
					PodesiIkonicuLevelUp (3, 8);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Kuhinja) {
					PodesiIkonicuLevelUp (3, 9);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Frizider) {
					PodesiIkonicuLevelUp (3, 10);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Spavaca) {
					PodesiIkonicuLevelUp (3, 11);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Lampa) {
					PodesiIkonicuLevelUp (3, 12);
				} else if (nizItema [kojiLevel].icon1 == LevelKontroler.Ikonica.Hrana) {
					PodesiIkonicuLevelUp (3, 13);
				}
				if (nizItema [kojiLevel].icon2 == 0) {
					PodesiIkonicuLevelUp (4, 0);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Naocare) {
					PodesiIkonicuLevelUp (4, 1);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Oci) {
					PodesiIkonicuLevelUp (4, 2);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Skin) {
					PodesiIkonicuLevelUp (4, 3);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Outfit) {
					PodesiIkonicuLevelUp (4, 4);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Tepih) {
					PodesiIkonicuLevelUp (4, 5);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Pod) {
					PodesiIkonicuLevelUp (4, 6);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Pozadina) {
					PodesiIkonicuLevelUp (4, 7);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Kupatilo) {
					PodesiIkonicuLevelUp (4, 8);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Kuhinja) {
					PodesiIkonicuLevelUp (4, 9);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Frizider) {
					PodesiIkonicuLevelUp (4, 10);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Spavaca) {
					PodesiIkonicuLevelUp (4, 11);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Lampa) {
					PodesiIkonicuLevelUp (4, 12);
				} else if (nizItema [kojiLevel].icon2 == LevelKontroler.Ikonica.Hrana) {
					PodesiIkonicuLevelUp (4, 13);
				}
			}
		}

		if (zaTestiranje == true)
		{
			StartCoroutine ("VratiTest");
		}
		
	}
	
	/// <summary>
	/// Sets test after 0.5 s, which allows one forced level-up by Y in Update.
	/// </summary>
	IEnumerator VratiTest()
	{
		yield return new WaitForSeconds (0.5f);
		test = true;
	}
	
	/// <summary>
	/// Shows only the icon at rbIkonice in one of four groups: 1 and 2 on the level-up screen, and 3 and
	/// 4 on the info screen. rbIkonice must be below that array's length.
	/// </summary>
	void PodesiIkonicuLevelUp(int kojaIkonica, int rbIkonice)
	{
		if (kojaIkonica == 1) 
		{
			for (int i = 0; i < IkoniceLevelUp1.Length; i++) 
			{
				IkoniceLevelUp1[i].SetActive(false);
			}
			
			IkoniceLevelUp1[rbIkonice].SetActive(true);
		} else if (kojaIkonica == 2) 
		{
			for (int i = 0; i < IkoniceLevelUp2.Length; i++) 
			{
				IkoniceLevelUp2[i].SetActive(false);
			}
			
			IkoniceLevelUp2[rbIkonice].SetActive(true);
		}
		else if (kojaIkonica == 3) 
		{
			for (int i = 0; i < IkoniceInfo1.Length; i++) 
			{
				IkoniceInfo1[i].SetActive(false);
			}
			
			IkoniceInfo1[rbIkonice].SetActive(true);
		}else if (kojaIkonica == 4) 
		{
			for (int i = 0; i < IkoniceInfo2.Length; i++) 
			{
				IkoniceInfo2[i].SetActive(false);
			}
			
			IkoniceInfo2[rbIkonice].SetActive(true);
		}
	}
	
	/// <summary>
	/// Each frame this may force a level in test mode, then computes the progress target, eases the
	/// bar, checks for a level-up and draws the bar.
	/// </summary>
	void Update () 
	{
		if (Input.GetKey (KeyCode.Y) && test == true)
		{
			test = false;
			PovecajLevel();
		}
		
		if (level < 69) 
		{
			// This is float division because the thresholds are floats. Example: 50 points at
			// level 2 give 50/100 = 0.5.
			pomlevel = Poeni / MaxPoeniLevel [level - 1];
		} else 
		{
			// From level 69 on, every level needs 5000 points.
			pomlevel = Poeni / 5000f;
		}
		// Eases the shown value 5% toward the target each frame, so the bar animates. A level-up
		// is checked only once the eased value passes 0.98, where the bar is drawn full, which
		// delays it slightly after the points are reached; the eased value never passes the
		// target itself.
		OdnosTemp = Mathf.Lerp (OdnosTemp, pomlevel, 0.05f);
		
		if (OdnosTemp > 0.98f) 
		{
			ProveriPoene();
		}
		
		// The drawn value stops at 0.98, so _Cutoff never drops below 0.02. Example: an eased
		// value of 0.5 gives _Cutoff 0.5.
		float pomTemp = OdnosTemp;
		
		if (pomTemp > 0.98f)
		{
			pomTemp = 0.98f;
		}
		LevelCuttOfMat.SetFloat("_Cutoff", (1-pomTemp));
	}
}
