/*
 * Runs one round of a code-breaking game against a secret of four colors, each 0–5, which Start
 * either restores from PlayerPrefs "boja1".."boja4" when "challenge" is 1 or rolls at random, and
 * then shows under TatkoZaKombinaciju. On each mouse release, Update places a color in the first
 * free slot of the current row, removes a placed ball, confirms the row with OK, or opens the
 * pause panel. KrajLinije scores a confirmed row with black and white pegs, and on a full match it
 * adds points for the row and the elapsed time and starts Won. Once more than six rows have been
 * confirmed without a win, Update starts Lost instead. The kraj flag lets only one of these two
 * coroutines start; Lost resets the running "skor" and may store a new "high", while Won keeps
 * "skor" and pays coins by win streak.
 */
using UnityEngine;
using System.Collections;

public class Galavana : MonoBehaviour
{
	/// <summary>
	/// Six color buttons; the index i of the button hit becomes the color code and also picks
	/// prefabovi[i].
	/// </summary>
	public GameObject[] dugmiciboje = new GameObject[6];
	public GameObject[] prefabovi = new GameObject[6];
	/// <summary>
	/// Local x offsets of the four slots inside a row parent.
	/// </summary>
	Vector3[] pozicije = new Vector3[]{new Vector3(-2.29f,0,0),new Vector3(-0.546f,0,0),new Vector3(1.231f,0,0),new Vector3(3f,0,0)};
	/// <summary>
	/// Colors chosen in the current row; KrajLinije overwrites matched entries with 200 so they
	/// cannot match twice.
	/// </summary>
	int[] boje = new int[4] {0,0,0,0};
	int[] kombinacija = new int[4];
	/// <summary>
	/// Working copy of the secret for each row's scoring; matched entries become 100, so every
	/// secret color is counted at most once.
	/// </summary>
	int[] kopijaKombinacije = new int[4];

 	/// <summary>
 	/// Peg layout: tackica1x/y is the base of the first row's pegs, the razlikamala values are the
 	/// offsets inside a 2x2 group, and razlikavelikay is the vertical step between rows.
 	/// </summary>
 	float tackica1y = -6.57f;
 	float razlikamalay = 0.75f;
 	float tackica1x = -3.52f;
 	float razlikavelikay = 1.98f;
 	float razlikamalax = 0.77f;

	public TextMesh brojDobijenihCoina;
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	public TextMesh ScoreText2;
	public TextMesh HighScoreText2;
	public Transform Tatko;
	public Transform[] TatkoLinija;
	public Transform ParentZaTackice;
	GameObject tackica;
	/// <summary>
	/// True until Won or Lost has been started; both checks clear it so an end runs once.
	/// </summary>
	bool kraj=true;
	/// <summary>
	/// Count of confirmed rows; it also picks the TatkoLinija parent for newly placed balls.
	/// </summary>
	int indekslinija=0;
	/// <summary>
	/// Exact (color and position) matches of the row being scored; reset after the pegs are drawn.
	/// </summary>
	int iznakipoz=0;
	int samoznak=0;
	public TextMesh namestu;
	public TextMesh vanmesta;
	public TextMesh skor;
	int poeni=0;
	public GameObject CrnaTackaPrefab;
	public GameObject BelaTackaPrefab;
	int brtackica=0;
	public GameObject TatkoZaKombinaciju;
	GameObject LopticaKomb;
	public GameObject YouWon;
	public GameObject YouLost;
	public TextMesh poeniLost;
	public GameObject Tabla;
	/// <summary>
	/// Static, so the streak survives reloading this scene; Lost sets it back to 0.
	/// </summary>
	public static int brojUzastopnihPobeda = 0;
    /// <summary>
    /// Coins per win, indexed by the streak before the win: streak 0 pays 2, streak 3 pays 4,
    /// streak 13 pays 12, and any streak above 13 pays 15 in Won.
    /// </summary>
    private int[] pomBrojPobedaCoini = new int[] {2,3,3,4,4,5,5,7,7,9,9,12,12,15,15,15,15,15};
	public GameObject UkljucenaS;
	public GameObject IskljucenaS;
	public GameObject Provera;
	int g;
	public GameObject KrajHolder;
	public GameObject KrajHolder2;

	public GameObject ChallengeHolder;

	/// <summary>
	/// Ball instance for each slot, kept so a click on it can be matched and hidden.
	/// </summary>
	GameObject[] Zabrisanje = new GameObject[4];
	public GameObject DugmeOK;
	public GameObject DugmePauza; //dugme kojim se poziva pauza
	public GameObject HolderPauza; //holder za objekat za pauzu koji zapravo ima sve njegove objekte : Time.timeScale(0)

	public GameObject HUD; // 1.HUD holder u kojem se nalazi dugme pauza, njegov holder se aktivira kad se pritisne pauza : 

	/// <summary>
	/// Which slots hold a ball; the next color goes into the first false entry.
	/// </summary>
	bool[] postavljeno = new bool[4]{false,false,false,false};
	private bool jednom; // Zastavica da ne bi kada se pritisne dugmetac dva puta moglo da se dogodi da se promeni boja 2 puta

	/// <summary>
	/// Set when OK is pressed; every pause writes it to "klik" as 1 or 0.
	/// </summary>
	private bool Kliknuto;

	public GameObject HolderRate;
	public GameObject HolderSubmitScore;

	private Komunikacija kom; //klasa u kojoj se nalaze fje za komunikaciju sa FB i daljom prosledjivanjem skora u GPlaySkriptu

	public AudioSource Muzika;

	void Start()
	{
		// Komunikacija is optional here; later uses check kom or Find for null first.
		if(GameObject.Find("Komunikacija") != null){
		
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		
		}
		
		// The running score carries over from earlier rounds: Won stores it and Lost stores 0.
		if (PlayerPrefs.HasKey("skor")) {
			poeni = PlayerPrefs.GetInt ("skor");
			skor.text = poeni.ToString ();
		} else {
			PlayerPrefs.SetInt("skor",0);
			skor.text = "0";
		}


		if (PlayerPrefs.HasKey ("challenge")) {
			// A challenge reuses the stored secret once, clears the flag and stores four fresh
			// random colors; Random.Range with ints returns 0..5 here.
			if (PlayerPrefs.GetInt ("challenge") == 1) { //Stara kombinacija
			
				kombinacija[0] = PlayerPrefs.GetInt("boja1");
				kombinacija[1] = PlayerPrefs.GetInt("boja2");
	 			kombinacija[2] = PlayerPrefs.GetInt("boja3");
				kombinacija[3] = PlayerPrefs.GetInt("boja4");

				PlayerPrefs.SetInt("challenge",0);

				PlayerPrefs.SetInt("boja1",Random.Range(0,6));
				PlayerPrefs.SetInt("boja2",Random.Range(0,6));
				PlayerPrefs.SetInt("boja3",Random.Range(0,6));
				PlayerPrefs.SetInt("boja4",Random.Range(0,6));
			
			} else { //Nova kombinacija 

				for(int i=0;i<4;i++){
					kombinacija[i] = Random.Range(0,6);
				}
		
			
			}
		} else { //Nova kombinacija
		for(int i=0;i<4;i++){
			kombinacija[i] = Random.Range(0,6);
		}
	}

	// Shows the secret as four balls spaced 1.588 units apart from x -0.526 at y 8.24, scaled to
	// 0.9.
	for(int i=0;i<4;i++){
		LopticaKomb = (GameObject)Instantiate(prefabovi[kombinacija[i]],new Vector3(-0.526f+i*1.588f,8.24f,0),Quaternion.identity);
		LopticaKomb.transform.parent = TatkoZaKombinaciju.transform;
		LopticaKomb.transform.localScale = new Vector3(0.9f,0.9f,1);
		}
		PlayerPrefs.SetInt ("izdruge", 1);
		}
	
	private void Reklame2(string odakle) {
		
	}
	
	private void SkloniReklame ()
	{
	}

	void OnApplicationPause(bool status) {
		
		// While neither end panel is open, leaving the app saves the OK-clicked state, stops
		// time and shows the pause panel.
		if (status && KrajHolder.activeSelf != true && KrajHolder2.activeSelf != true) {
			Time.timeScale = 0;
			if (Kliknuto)
				PlayerPrefs.SetInt ("klik", 1);
			else
				PlayerPrefs.SetInt ("klik", 0);
			
			HolderPauza.SetActive (true);
			HUD.SetActive (false);
		}
		
		else if (status)
		{
			SkloniReklame();
		}
	}

	bool onAppPause = false;

	void Update(){

		// Escape is ignored while the win or loss panel is showing; otherwise it pauses like the
		// pause button unless an end holder is active.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(YouWon.activeSelf || YouLost.activeSelf){}
			else{
				if(!onAppPause && KrajHolder.activeInHierarchy != true && KrajHolder2.activeInHierarchy != true){
					Time.timeScale = 0;
					if (Kliknuto)
						PlayerPrefs.SetInt ("klik", 1);
					else
						PlayerPrefs.SetInt ("klik", 0);
				
					HolderPauza.SetActive (true);
					HUD.SetActive (false);
				}
			
				else 
					onAppPause = false;
			}
		}
		
		// A press on the pause button starts its pressed animation; AnimacijaDugmeta(…,1) on
		// release ends it.
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				
				if(hit.transform == DugmePauza.transform){
					AnimacijaDugmeta(hit.transform.name,0);

				}
			}			
		}

		else if (Input.GetMouseButtonUp (0)) {

			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				
				for(int i=0;i<6;i++){
					
					// The inner loop scans all four slots, so jednom stops it after the first free
					// one; with all four filled the click places nothing.
					if(hit.transform == dugmiciboje[i].transform){
						jednom = true;
						for(int j=0;j<4;j++){
							if(postavljeno[j] == false && jednom){
								jednom = false;
								postavljeno[j] = true;
								Zabrisanje[j] = Instantiate(prefabovi[i]);
								Zabrisanje[j].transform.parent = TatkoLinija[indekslinija].transform;
								Zabrisanje[j].transform.localPosition = new Vector3(pozicije[j].x,0,0);
								boje[j] = i;
								GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 2);
							}
						}
					}
				}
				
				for(int i=0;i<4;i++){
					// A placed ball is hidden, not destroyed, and its slot freed; OK is hidden
					// because the row is now incomplete.
					if(postavljeno[i] == true && hit.transform == Zabrisanje[i].transform){
						DugmeOK.SetActive(false);
						postavljeno[i] = false;
						Zabrisanje[i].SetActive(false);
						GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 2);
					}
				}
				if(postavljeno[0] == true && postavljeno[1] == true && postavljeno[2] == true && postavljeno[3] == true){
					DugmeOK.SetActive(true);
				}
				// OK moves to the next row before KrajLinije increments indekslinija: after the
				// first row (0) it goes to y = -1.3 + 1·1.98 = 0.68.
				if(hit.transform == DugmeOK.transform){
					Kliknuto = true;
					DugmeOK.SetActive(false);
					DugmeOK.transform.localPosition = new Vector3(-3.46f,-1.3f + (indekslinija+1) * 1.98f,0);
					KrajLinije();
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 3);
				}
				else if(hit.transform == DugmePauza.transform){
					
					Time.timeScale = 0;
					if (Kliknuto)
						PlayerPrefs.SetInt ("klik", 1);
					else
						PlayerPrefs.SetInt ("klik", 0);
				
					HolderPauza.SetActive (true);
					HUD.SetActive (false);
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 1);
				}
			}  
			// Any release ends the press animation; with on = 1 the name passed in is not used,
			// the one saved in pom is.
			AnimacijaDugmeta(hit.transform != null ? hit.transform.name : string.Empty,1);
		} //end of if(Input.GetMouseButtonUp(0))

		// Seven rows confirmed without a win ends the round as lost.
		if(indekslinija>6  && YouWon.activeSelf==false && kraj == true){

			StartCoroutine(Lost());
			kraj = false;

		}
	
	} //end of Update()

	private string pom =  string.Empty;

	/// <summary>
	/// Pairs press and release through pom: on = 0 saves the object name and sets "dugmePritisnuto"
	/// true on its Animator, any other value clears it on the saved object.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){

		if (on == 0) {
			pom  = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}				
	
		} else {

			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}				
		}	
	}

	/// <summary>
	/// Resets the streak, plays the board animation and after two seconds of scaled time (a pause
	/// stretches it) shows the loss panel.
	/// </summary>
	IEnumerator Lost(){

		brojUzastopnihPobeda = 0;
		Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
		
		yield return new WaitForSeconds(2);
		
		DugmeOK.SetActive(false);
		KrajHolder2.SetActive(true);
		GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 5);

		//provera koliki je skor, ne sme da predje  : limit cifri u GUIju
		if (poeni > 999999)
			poeni = 999999;


		//igrac je igrao ovaj mini-game, ali nije pobedio.

		if (PlayerPrefs.HasKey("high")) {

				// A higher score becomes the new "high" and is sent as ScoreZaMasterMind;
				// otherwise the stored record is shown.
				int highscore = PlayerPrefs.GetInt ("high");
						if (highscore < poeni) {
							HighScoreText.text = poeni.ToString ();
							HighScoreText2.text = poeni.ToString ();
							PlayerPrefs.SetInt ("high", poeni);
							if(GameObject.Find("Komunikacija") != null){
								GameObject.Find("Komunikacija").SendMessage("ScoreZaMasterMind",poeni);
							}
						}
						else
						{
								HighScoreText.text = highscore.ToString();
								HighScoreText2.text = highscore.ToString();
								PlayerPrefs.SetInt("skor",0);
						}
					//u slucaju da jos nije sacuvan najbolji skor
				} else {
							HighScoreText.text = poeni.ToString ();
							HighScoreText2.text = poeni.ToString ();
							PlayerPrefs.SetInt ("high", poeni);
								if(GameObject.Find("Komunikacija") != null){
									GameObject.Find("Komunikacija").SendMessage("ScoreZaMasterMind",poeni);
								}
					}

				ScoreText.text = poeni.ToString ();
				ScoreText2.text = poeni.ToString ();
				// Every loss starts the next round from a score of 0.
				PlayerPrefs.SetInt ("skor", 0);
		
	} //end of Lost()

	
	IEnumerator Won(){

		// Coins depend on the streak before this win, which is increased right after paying.
		if (brojUzastopnihPobeda > 13) { //najvise 15 novcica po pobedi
			brojDobijenihCoina.text = "15";
			CoinsKontroler.brojKoina += 15;
		} else {
			brojDobijenihCoina.text = pomBrojPobedaCoini[brojUzastopnihPobeda].ToString();
			CoinsKontroler.brojKoina += pomBrojPobedaCoini[brojUzastopnihPobeda];
		}
		
		PlayerPrefs.SetInt ("brojKoina",CoinsKontroler.brojKoina);
		brojUzastopnihPobeda ++;
		
		Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
		
		yield return new WaitForSeconds(2);

		DugmeOK.SetActive(false);
		KrajHolder.SetActive(true);
		GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 4);
		
		// Counts total wins in "pobede", starting at 1 when the key is missing.
		if (PlayerPrefs.HasKey ("pobede")) {
			int brpob = PlayerPrefs.GetInt ("pobede");
			brpob++;
			PlayerPrefs.SetInt ("pobede", brpob);
		} else {
			PlayerPrefs.SetInt ("pobede", 1);
		}
		
		//provera koliki je skor, ne sme da predje  : limit cifri u GUIju
		if (poeni > 999999)
			poeni = 999999;

		// The won round's score is kept for the next round; Won only displays and reports the
		// record and does not write "high".
		PlayerPrefs.SetInt("skor",poeni);
		int highscore = PlayerPrefs.GetInt ("high", 0);
		
		// The leaderboard receives the larger of the stored record and this score.
		if (highscore < poeni) {
			HighScoreText.text = poeni.ToString ();

			//Predajemo skor GPS skripti, ODNOSNO... na LeaderBoard 
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("ScoreZaMasterMind",poeni);
			}
		}
		else {

			HighScoreText.text = highscore.ToString();
			
			//Predajemo skor GPS skripti, ODNOSNO... na LeaderBoard 
			
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("ScoreZaMasterMind",highscore);
			}

		}


		if (kom != null) {
			// The streak was already increased above, so the coins paid are one step back; the
			// index is clamped to the table length, whose last steps are the 15-coin cap.
			kom.LogujFBDogadjajSaParametrom("OsvojioNovcice:MasterMind ",pomBrojPobedaCoini[Mathf.Min(brojUzastopnihPobeda - 1, pomBrojPobedaCoini.Length - 1)]);
		}

		ScoreText.text = poeni.ToString ();


		
		yield return null;
		
	} //end of Won()
	
	/// <summary>
	/// Acts only when all four slots are filled, then scores in two passes so each secret color is
	/// used once.
	/// </summary>
	public void KrajLinije(){
	
		if(postavljeno[0] == true && postavljeno[1] == true && postavljeno[2] == true && postavljeno[3] == true){
			indekslinija ++;
			
			for(int i=0;i<4;i++){
				kopijaKombinacije[i] = kombinacija[i];
			}
			
			// Exact matches first, e.g. secret 1,1,2,3 and guess 1,2,1,4: slot 0 matches, so
			// iznakipoz = 1.
			for(int i=0;i<4;i++){ //prvo u koliko pogadjaju
				if(boje[i] == kopijaKombinacije[i]){
					iznakipoz ++;
					kopijaKombinacije[i] = 100;
					boje[i] = 200;
				}
			}
			
			// Each remaining guess color takes one unmatched secret color; in the example guess 2
			// takes secret slot 2 and guess 1 takes slot 1, so samoznak = 2.
			for(int i=0;i<4;i++){
				for(int j=0;j<4;j++){
					if(boje[i] == kopijaKombinacije[j] ){
						samoznak++;
						kopijaKombinacije[j] = 100;
						boje[i] = 200;
					}
				}
			}
			
			if(iznakipoz == 4){ //kad sve budu pogodjene
				
				int boduj = 0; //bonus poeni za brze resenje
				int brsek =0;
				
				// vreme se racuna u sekundama
				
				brsek = (int)Time.timeSinceLevelLoad;
				// Speed bonus from whole seconds since level load, with integer division: 20 s
				// gives 10000/400 = 25, and over 100 s gives 0.
				boduj = 10000/(brsek*brsek);
				
				// Base points fall with the row of the solve, from 200 on the first row to 10 on
				// the eighth.
				switch(indekslinija){
				case 1: //1st try
					poeni = poeni + 200;
					break;
				case 2:
					poeni = poeni + 100;
					break;
				case 3:
					poeni = poeni + 75;
					break;
				case 4:
					poeni = poeni + 50;
					break;
				case 5:
					poeni = poeni + 30;
					break;
				case 6:
					poeni = poeni + 20;
					break;
				case 7:
					poeni = poeni + 15;
					break;
				case 8:
					poeni = poeni + 10;
					break;
				}
				
				
				
				poeni = poeni + boduj;
				PlayerPrefs.SetInt ("skor", poeni);
				// kraj keeps a second full match from starting Won again.
				if(kraj==true){

					StartCoroutine(Won());
					kraj = false;
				}
			}
			
			Debug.Log ("pogodjenih i mesta i znaka : " + iznakipoz + "    a pogodjenih samo znaka : " + samoznak);
			
		
			
			// Black pegs for exact matches come first, then white pegs continue from index k;
			// index 0..3 is top-left, top-right, bottom-left, bottom-right of the row's 2x2 group,
			// e.g. row 1 index 1 is at (-2.75, -5.82).
			int k = 0;
			
			for(k=0; k<iznakipoz;k++){
				if(k==0){
					
					tackica = (GameObject)Instantiate(CrnaTackaPrefab, new Vector3(tackica1x,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);
          
				} else if(k==1){
					
					tackica = (GameObject)Instantiate(CrnaTackaPrefab, new Vector3(tackica1x+razlikamalax,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);
	
				} else if(k==2){
					
					tackica = (GameObject)Instantiate(CrnaTackaPrefab, new Vector3(tackica1x,tackica1y+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);

				} else if(k==3){
					
					tackica = (GameObject)Instantiate(CrnaTackaPrefab, new Vector3(tackica1x+razlikamalax,tackica1y+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);
	
				}
               tackica.transform.parent = ParentZaTackice.transform;
            }
			

			
			for(int l=k;l<samoznak+k; l++){
				if(l==0){
					
					tackica = (GameObject)Instantiate(BelaTackaPrefab, new Vector3(tackica1x,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);
			
					
				} else if(l==1){

					tackica = (GameObject)Instantiate(BelaTackaPrefab, new Vector3(tackica1x+razlikamalax,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);
			
					
				} else if(l==2){
					
					tackica = (GameObject)Instantiate(BelaTackaPrefab, new Vector3(tackica1x,tackica1y+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);

					
				} else if(l==3){
					
					tackica = (GameObject)Instantiate(BelaTackaPrefab, new Vector3(tackica1x+razlikamalax,tackica1y+(indekslinija-1)*razlikavelikay,0),Quaternion.identity);

					
				}
               tackica.transform.parent = ParentZaTackice.transform;
            }
			
			
			
			// Clears the counters and frees the slots for the next row; boje is not cleared, but
			// every slot is set again before OK can be pressed.
			iznakipoz=0;
			samoznak=0;
			
			for(int i=0;i<4;i++){
				postavljeno[i]=false;
			}
			
		}
	}
}
