/*
 * Runs an egg-catching game in Unity. Start builds a pool of 50 egg objects under RoditeljJaja and
 * fills per-wave egg totals and pauses. InicijalniStart launches pokreniGenerator, which calls
 * generisiTalas; that splits a wave across four chutes (0–3) and starts PustiJaje, which releases
 * one pooled egg at a time, restarts itself until the wave is spent, then asks for the next wave.
 * Update moves the catcher from screen taps through podesiVuka and each frame catches eggs whose
 * name matches pozicijaKorpe. Misses go through PrikaziRazbijenoJaje, which adds penalty and ends
 * the game at three.
 */
using UnityEngine;
using System.Collections;

public class GlavnaSkriptaStariDizajn : MonoBehaviour {

	

    /*I prosirenja**/
    public Camera cam;
    /// <summary>
    /// Set by PreracunajWorldCoords to detektorDna's y position plus half its y scale; for example
    /// scale 10 at y -60 gives -55.
    /// </summary>
    public float worldPatos;
    /// <summary>
    /// Filled in Start: left chutes start at x -64 and right chutes at x 64, upper ones at y 17 and
    /// lower ones at y -7; PustiJaje places each released egg on one of these.
    /// </summary>
    private Vector3 pocetnaTackaJajetaLG, pocetnaTackaJajetaLD, pocetnaTackaJajetaDG, pocetnaTackaJajetaDD;
    private Vector3 pozicijaKokoskeLG, pozicijaKokoskeLD, pozicijaKokoskeDG, pozicijaKokoskeDD;
    private Vector3 pozicijaKorpeLG, pozicijaKorpeLD, pozicijaKorpeDG, pozicijaKorpeDD;
    public GameObject Zec;
    /// <summary>
    /// True only during the 10-second window of pokreniPaljenjeZeca; while true a broken egg costs
    /// 0.5 instead of 1 in PrikaziRazbijenoJaje.
    /// </summary>
    public bool daLiJeZecAktivan;
    /// <summary>
    /// Seconds waited before each rabbit appearance; with 15 and the 10-second showing, the rabbit
    /// is visible 10 s out of every 25.
    /// </summary>
    private float vremeZaPaljenjeZeca = 15f;
    /// <summary>
    /// Catch counts at which Update resets the miss counter to zero.
    /// </summary>
    private int[] resetPenala = { 200, 500 };
    /***************************************************/

    public GameObject holderPauza;
	/// <summary>
	/// Start sets this to the upper and lower catch heights, (3.5, -20.5) with the current start
	/// points.
	/// </summary>
	public Vector2 yGraniceZaLomljenjeJaja;

	//Sve vrste protagonista i njihova refrencna alana

	public GameObject vuk_levo, vuk_desno;

    /// <summary>
    /// One arm per catcher position; podesiVuka shows exactly one of them for positions 0–3.
    /// </summary>
    public GameObject ruka_lg, ruka_ld, ruka_dg, ruka_dd;

	public GameObject detektorDna;

	public GameObject PilistorciLevo, PilistorciDesno;


	public GameObject nastavi;

	/// <summary>
	/// Three penalty indicators; SetujStanjePenala needs at least three entries, each with an
	/// Animation and at least one child.
	/// </summary>
	public GameObject[] penalPilici;
	
	public GameObject dugme_A_B_meni,leader_board_meni,exit_menu,InicijalniStartRoditeljGO;

	/// <summary>
	/// Total eggs per wave. Start replaces any inspector array and writes indices 0–19, so
	/// maksimalanBrojTalasa must be at least 20; any extra entries stay 0.
	/// </summary>
	public int[] tezineTalasa;
	/// <summary>
	/// Pause in seconds after each released egg, indexed like tezineTalasa.
	/// </summary>
	public float[] vremePauzeZaTalas;
	public int maksimalanBrojTalasa=20, brojTrenutnogTalasa = 0;
	
	/// <summary>
	/// Y that an egg's first child must reach exactly for Update to count a catch; computed in
	/// Start from the start points.
	/// </summary>
	public float pozicijaZaHvatanjeJajetaGornjeg,pozicijaZaHvatanjeJajetaDonjeg;

	

	private bool idiNadesno = true,okreciSeBrze=false;

	/// <summary>
	/// Current catcher spot: 0 LG, 1 LD, 2 DG, 3 DD. Update compares it with the chute number
	/// stored in each egg's name.
	/// </summary>
	public int pozicijaKorpe = 0;

	//Ostalo

	public GameObject dugmeLG;
	public GameObject dugmeLD;
	public GameObject dugmeDG;
	public GameObject dugmeDD;

	public GameObject kontrolnoDugmeIgraA,kontrolnoDugmeIgraB,kontrolnoDugmePauza,kontrolnoDugmeScores;

	//Za puranje jajetaa i ostalih elemenat

	public GameObject RoditeljJaja;


	
	public GameObject tablaGameOver;

	/// <summary>
	/// Misses needed to end the game; half-misses while the rabbit is shown let it take up to six
	/// broken eggs.
	/// </summary>
	float brojPropustenihJajaPreKraja = 3f;
	/// <summary>
	/// Base speed of the fall animation; PustiJaje scales it by a random factor.
	/// </summary>
	float brzinaAnimacijePustanja = 0.5f;

	/// <summary>
	/// Step indicators for each chute. Each object's name holds how many eggs are on that step;
	/// code indexes 0–4, and Start's loop uses the LG length for all four arrays, so each needs at
	/// least as many entries as LG and at least five.
	/// </summary>
	public GameObject[] crnoBelaJajaLG;
	public GameObject[] crnoBelaJajaLD;
	public GameObject[] crnoBelaJajaDG;
	public GameObject[] crnoBelaJajaDD;

	public TextMesh brojUhvacenihJajaTXT,brojIspustenihJajaTXT;

	public int brojacUhvacenihJaja = 0;
	/// <summary>
	/// A float so the rabbit's half-penalties can accumulate; it only moves in steps of 0.5 and 1,
	/// which keeps the exact comparisons in SetujStanjePenala valid.
	/// </summary>
	public float brojacIspustenih = 0f;
    float velicinaKamere = 100f;
	/// <summary>
	/// Per-chute egg quota for the current wave and how many that chute has released; generisiTalas
	/// resets both.
	/// </summary>
	int ukupanBrojElemenataLGuTrenutnomTalasu=0;
	int brojPustenihJajaLG = 0;

	int ukupanBrojElemenataLDuTrenutnomTalasu=0;
	int brojPustenihJajaLD = 0;
	
	int ukupanBrojElemenataDGuTrenutnomTalasu=0;
	int brojPustenihJajaDG = 0;

	int ukupanBrojElemenataDDuTrenutnomTalasu=0;
	int brojPustenihJajaDD = 0;

	/// <summary>
	/// Pool queue: PustiJaje always uses the front object and moves it to the back, so the 50 eggs
	/// are reused in turn.
	/// </summary>
	System.Collections.Queue redJaja; 

	GameObject novoJaje; 

	/// <summary>
	/// Set when misses reach the limit; blocks OnApplicationPause and podigniPauzuIzKomunikacije
	/// from raising the pause screen.
	/// </summary>
	public bool krajIgre;


	public GameObject levoJajePolomljeno;
	public GameObject desnoJajePolomljeno;

	/// <summary>
	/// Set in Awake on wide screens.
	/// </summary>
	public bool smanjiInterfejsEkrane = false;
	public bool dozvoljenPrikazNaOnResume = true;

	Color polutransparentnabela = new Color(1f,1f,1f,0.5f);

    void Awake() 
    {
        // Example: 1920x1080 gives 1.78, so the camera shrinks to 89; 1024x768 gives 1.33 and
        // keeps 100.
        float racioEkrana = (float)(Screen.width) / (float)(Screen.height);

        if (racioEkrana >= 1.5f)
        {
            velicinaKamere = 89f;
            smanjiInterfejsEkrane = true;
        }
        else
        {
            velicinaKamere = 100;
        }
        cam.orthographicSize = velicinaKamere;

    }

	void OnApplicationPause(bool arg)
	{
		// When the app goes to the background, the pause screen is raised only if the game is
		// running and no start, leaderboard or mode menu is open.
		if(arg)
		{
			if(krajIgre == false && leader_board_meni.activeInHierarchy == false && InicijalniStartRoditeljGO.activeInHierarchy == false && dugme_A_B_meni.activeInHierarchy == false)
				podigniPauzu();
		}
		
		if(arg)
		{
			
		}
		else
		{
			
		}
		
	}

	void Start () {
		
		// Start runs again on Restartuj's reload, so all run state is reset here.
		krajIgre = false;
        daLiJeZecAktivan = false;
		Time.timeScale = 1f;
		brojacUhvacenihJaja = 0;


        pozicijaKorpeLG = new Vector3(-35f, 1.31f, 95f);
        pozicijaKorpeLD = new Vector3(-35f, -58.69f, 95f);
        pozicijaKorpeDG = new Vector3(35f, 1.31f, 95f);
        pozicijaKorpeDD = new Vector3(35f, -58.69f, 95f);

        pocetnaTackaJajetaLG = new Vector3(-64f, 17f, 70f);
        pocetnaTackaJajetaLD = new Vector3(-64f, -7f, 70f);
        pocetnaTackaJajetaDG = new Vector3(64f, 17f, 70f);
        pocetnaTackaJajetaDD = new Vector3(64f, -7f, 70f);

        // Catch heights are 13.5 below the start points: 17 - 13.5 = 3.5 for upper chutes and -7 -
        // 13.5 = -20.5 for lower ones.
        float pomerajDoHvatanja = -13.5f;
        pozicijaZaHvatanjeJajetaGornjeg = pocetnaTackaJajetaLG.y + pomerajDoHvatanja;
        pozicijaZaHvatanjeJajetaDonjeg = pocetnaTackaJajetaLD.y + pomerajDoHvatanja;

        float minY = pozicijaZaHvatanjeJajetaGornjeg;
        float maxY = -pozicijaZaHvatanjeJajetaDonjeg;

        yGraniceZaLomljenjeJaja = new Vector2(minY, pozicijaZaHvatanjeJajetaDonjeg);// Y-granice od pocetka klizanja jaja, do njegovog pada i puknuca


		// Names must start as "0" because PaliCrnoBelaJaja parses them as counters.
		for(int i = 0; i < crnoBelaJajaLG.Length;i++)
		{
			crnoBelaJajaLG[i].name = "0";
			crnoBelaJajaLD[i].name = "0";
			crnoBelaJajaDG[i].name = "0";
			crnoBelaJajaDD[i].name = "0";
		}

		redJaja = new System.Collections.Queue();
		//Instanciranje jaja za Object Pooling.
		for(int j = 0; j < 50;j++)
		{

            // Each pooled egg is parented under RoditeljJaja, which is the set Update scans for
            // catches and PrikaziRazbijenoJaje switches off at game end.
            novoJaje = (GameObject)Instantiate(Resources.Load("PrefabsWolf/JajePrefabStariFinalno"));
			novoJaje.transform.parent = RoditeljJaja.transform;
			redJaja.Enqueue(novoJaje);
			novoJaje = null;
		}

        PreracunajWorldCoords();

		tezineTalasa = new int[maksimalanBrojTalasa];
		vremePauzeZaTalas = new float[maksimalanBrojTalasa];
		/*Podesavanje unapred poznatog broja talasa kao i vremenske pauze izmedju dve generacije jajeta, za svaki.*/
		tezineTalasa[0] = 5;
		tezineTalasa[1] = 5;
		tezineTalasa[2] = 5;
		tezineTalasa[3] = 10;
		tezineTalasa[4] = 10;
        tezineTalasa[5] = 10;
		tezineTalasa[6] = 10;
		tezineTalasa[7] = 10;
		tezineTalasa[8] = 10;
		tezineTalasa[9] = 10;
		tezineTalasa[10] = 10;
		tezineTalasa[11] = 10;
		tezineTalasa[12] = 10;
		tezineTalasa[13] = 10;
		tezineTalasa[14] = 10;
		tezineTalasa[15] = 10;
		tezineTalasa[16] = 10;
		tezineTalasa[17] = 10;
		tezineTalasa[18] = 10;
		tezineTalasa[19] = 10;


		// Pause after each egg; falls from 2.5 s in wave 0 to 1.0 s in wave 19.
		vremePauzeZaTalas[0] = 2.5f;
		vremePauzeZaTalas[1] = 2.15f;
		vremePauzeZaTalas[2] = 1.8f;
		vremePauzeZaTalas[3] = 1.6f;
		vremePauzeZaTalas[4] = 1.5f;
		vremePauzeZaTalas[5] = 1.35f;
		vremePauzeZaTalas[6] = 1.25f;
		vremePauzeZaTalas[7] = 1.2f;
		vremePauzeZaTalas[8] = 1.23f;
		vremePauzeZaTalas[9] = 1.21f;
		vremePauzeZaTalas[10] = 1.19f;
		vremePauzeZaTalas[11] = 1.17f;
		vremePauzeZaTalas[12] = 1.15f;
		vremePauzeZaTalas[13] = 1.13f;
		vremePauzeZaTalas[14] = 1.11f;
		vremePauzeZaTalas[15] = 1.09f;
		vremePauzeZaTalas[16] = 1.07f;
		vremePauzeZaTalas[17] = 1.05f;
		vremePauzeZaTalas[18] = 1.03f;
		vremePauzeZaTalas[19] = 1.0f;
		

	}

	/// <summary>
	/// Started by name from InicijalniStart; after a one-second delay it passes the current wave
	/// number to generisiTalas.
	/// </summary>
	public IEnumerator pokreniGenerator()
	{
		yield return new WaitForSeconds(1f);
		StartCoroutine("generisiTalas",brojTrenutnogTalasa);
		

	}

	void Update () {
		// Escape opens the exit menu only when no game-over board, pause, leaderboard or mode menu
		// is showing.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(tablaGameOver.activeInHierarchy == false && holderPauza.activeInHierarchy == false && leader_board_meni.activeInHierarchy == false && dugme_A_B_meni.activeInHierarchy == false)
				exit_menu.SetActive(true);
		}
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit ; 
			// Taps are found by a physics raycast from the camera through the mouse position, so
			// each button needs a collider.
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray , out hit)){ 
				// The four catcher buttons are ignored while the start screen is showing.
				if(hit.transform == dugmeLG.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
						podesiVuka(0);
				}

				else if(hit.transform == dugmeLD.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
						podesiVuka(1);
				}

				else if(hit.transform == dugmeDG.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
						podesiVuka(2);
				}

				else if(hit.transform == dugmeDD.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
						podesiVuka(3);
				}

				else if(hit.transform == nastavi.transform) 
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// Resumes time; the pause panel itself is not hidden here.
					Time.timeScale = 1;
				}

				else if (hit.transform == kontrolnoDugmeIgraA.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
					{
						// Mode A stores 0 and mode B stores 1 under "pustiponovo" before the mode
						// menu opens; only A is blocked while the start screen shows.
						PlayerPrefs.SetInt("pustiponovo", 0);
						GameObject.Find("Zvuci").SendMessage("pustiButtonClick");

                        dugme_A_B_meni.SetActive(true);

					}
				}
				else if (hit.transform == kontrolnoDugmeIgraB.transform)
				{
					
					PlayerPrefs.SetInt("pustiponovo", 1);
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");

                    dugme_A_B_meni.SetActive(true);

				}
				else if (hit.transform == kontrolnoDugmePauza.transform)
				{
					if(!InicijalniStartRoditeljGO.activeInHierarchy)
					{
						GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
						podigniPauzu();
					}

				}
				else if (hit.transform == kontrolnoDugmeScores.transform)
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// Without the stored sign-in flag the leaderboard dialog opens instead;
					// otherwise the game is paused and a message goes to the object
					// "Komunikacija".
					if(PlayerPrefs.GetInt("logovannagoogle",0) == 0)
					{
						podigniLogInDijalogZaGoogleSignIn();
					}
					else
					{

						if(!InicijalniStartRoditeljGO.activeInHierarchy)
							podigniPauzu();
						GameObject.Find("Komunikacija").SendMessage("LeaderBoard_Unity");
					}
					
				}

				
			}
		}

        // Set if any egg is caught this frame; the counter rises by one per frame however many
        // eggs matched.
        bool uhvacenoJaje = false;

		foreach(Transform child in RoditeljJaja.transform)
		{
			if(child.gameObject.activeInHierarchy)
			{
				// An egg counts only when its name equals the catcher position and its first child
				// sits exactly at that row's catch height. Renaming it "uhvaceno" keeps it from
				// matching again until PustiJaje reuses it, and the last step indicator of that
				// chute is cleared.
				if (child.name == "0" && pozicijaKorpe == 0)
				{
					Vector3 pozicija = child.GetChild(0).transform.position;
					if(pozicija.y == pozicijaZaHvatanjeJajetaGornjeg)
					{
						child.gameObject.SetActive(false);
						child.name = "uhvaceno";
						uhvacenoJaje = true;
						ugasiZadnjeJajeIzNizaDiskretnih(0);
					}

				}
				else if(child.name == "1" && pozicijaKorpe == 1)
				{

					Vector3 pozicija = child.GetChild(0).transform.position;
					if(pozicija.y == pozicijaZaHvatanjeJajetaDonjeg)
					{
						child.gameObject.SetActive(false);
						child.name = "uhvaceno";
						uhvacenoJaje = true;
						ugasiZadnjeJajeIzNizaDiskretnih(1);
					}
				}


				else if(child.name == "2"  && pozicijaKorpe == 2)
				{
					Vector3 pozicija = child.GetChild(0).transform.position;
					if(pozicija.y == pozicijaZaHvatanjeJajetaGornjeg)
					{
						child.gameObject.SetActive(false);
						child.name = "uhvaceno";  
						uhvacenoJaje = true;
						ugasiZadnjeJajeIzNizaDiskretnih(2);
					}
				}

				
				
				else if(child.name == "3"  && pozicijaKorpe == 3)
				{
					Vector3 pozicija = child.GetChild(0).transform.position;
					if(pozicija.y == pozicijaZaHvatanjeJajetaDonjeg)
					{
						child.gameObject.SetActive(false);
						child.name = "uhvaceno";
						ugasiZadnjeJajeIzNizaDiskretnih(3);
						uhvacenoJaje = true;
					}
				}

				
			}
		}
		if(uhvacenoJaje)
		{
			brojacUhvacenihJaja++;
			brojUhvacenihJajaTXT.text = brojacUhvacenihJaja.ToString();
			// At exactly 200 or 500 catches the misses are cleared, the indicators are redrawn and
			// a reset sound plays after 0.3 s.
			if(brojacUhvacenihJaja == resetPenala[0] || brojacUhvacenihJaja == resetPenala[1])
			{
                brojacIspustenih = 0f;
                SetujStanjePenala();
                StartCoroutine("pustiZvukResetPenala");
			}
		

			GameObject.Find("Zvuci").SendMessage("pustiUhvacenoJaje");
		}
		
		
		
	}

	/*Funkcija za pravljenje talasa: odredjuje koliko jaja ide iz kog niza i pokrece njihovo pustanje.*/
	public void generisiTalas(int brojTalasa)
	{
        

        // Waves past the last entry repeat it; for example wave 25 with 20 entries plays wave 19.
        if (brojTalasa > tezineTalasa.Length-1)
            brojTalasa = tezineTalasa.Length - 1;

		brojTrenutnogTalasa = brojTalasa;

		brojPustenihJajaLG = 0;
		brojPustenihJajaLD = 0;
		brojPustenihJajaDG = 0;
		brojPustenihJajaDD = 0;
		
        

		// Quota = total/5 + Random.Range(-total/10, total/10) + 1, where the integer Range
		// excludes its max. For 10 eggs each of the first three chutes gets 2 or 3 and DD gets the
		// remainder, 1 to 4. For 5 eggs each gets 2, so DD's quota is 5 - 6 = -1 and DD releases
		// nothing in those waves.
		ukupanBrojElemenataLGuTrenutnomTalasu = tezineTalasa[brojTrenutnogTalasa]/5  + Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10, tezineTalasa[brojTrenutnogTalasa]/10) + 1;
		ukupanBrojElemenataLDuTrenutnomTalasu = tezineTalasa[brojTrenutnogTalasa]/5 + Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10, tezineTalasa[brojTrenutnogTalasa]/10) + 1;
		ukupanBrojElemenataDGuTrenutnomTalasu = tezineTalasa[brojTrenutnogTalasa]/5 + Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10,tezineTalasa[brojTrenutnogTalasa]/10) + 1; 
		ukupanBrojElemenataDDuTrenutnomTalasu = tezineTalasa[brojTalasa] - ukupanBrojElemenataLGuTrenutnomTalasu - ukupanBrojElemenataLDuTrenutnomTalasu - ukupanBrojElemenataDGuTrenutnomTalasu;
		



		// Starts the release chain with zero eggs released.
		StartCoroutine(PustiJaje(vremePauzeZaTalas[brojTrenutnogTalasa],0));
	}


	

	/// <summary>
	/// Releases at most one egg and then starts a new instance of itself, so one chain runs per
	/// wave. The vremePauze argument is not read; pauses come from vremePauzeZaTalas.
	/// </summary>
	public IEnumerator PustiJaje(float vremePauze, int brojPustenihJajaUTalasu)
	{
        
		float randomKoeficientBrzine = 0f;
		int opsegKoeficienta = 1000000;
		int randomKoeficient = Random.Range(-opsegKoeficienta, opsegKoeficienta);

        float randomKoeficientF = 0.1f;

        
           // Speed factor = random integer in [-1e6, 1e6) divided by 1e6 times a divisor that
           // shrinks as catches grow. Under 10 catches the divisor is 2.5, giving ±0.4 and speeds
           // 0.3–0.7. From 900 catches it is 1.03, giving about ±0.97 and speeds from about 0.015
           // to 0.985.
           if (brojacUhvacenihJaja < 10)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*2.5f);
           else if (brojacUhvacenihJaja < 20)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*2.3f);
           else if (brojacUhvacenihJaja < 50)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*2.1f);
           else if (brojacUhvacenihJaja < 100)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.8f);
           else if (brojacUhvacenihJaja < 200)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.6f);
           else if (brojacUhvacenihJaja < 300)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.5f);
           else if (brojacUhvacenihJaja < 400)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.4f);
           else if (brojacUhvacenihJaja < 500)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.3f);
           else if (brojacUhvacenihJaja < 600)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.2f);
           else if (brojacUhvacenihJaja < 700)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.15f);
           else if (brojacUhvacenihJaja < 800)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.1f);
           else if (brojacUhvacenihJaja < 900)
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.05f);
           else
              randomKoeficientF = (float)randomKoeficient/(opsegKoeficienta*1.03f);  
        
        if(brojPustenihJajaUTalasu < tezineTalasa[brojTrenutnogTalasa] )
		{
			int odakleDapustiJaje = 0;

			// Picks a chute uniformly: each quarter of [0, 1e6) maps to one chute.
			int opsegZaRandom = 1000000;
			int opsegZaJaja = opsegZaRandom/4;
			int random = Random.Range(0, opsegZaRandom);
			if(random < opsegZaJaja)
				odakleDapustiJaje = 0;
			else if(random >= opsegZaJaja && random < 2*opsegZaJaja)
				odakleDapustiJaje = 1;
			else if(random >= opsegZaJaja* 2 && random < opsegZaJaja*3)
				odakleDapustiJaje = 2;
			else
				odakleDapustiJaje = 3;

			bool jajePusteno = false;
			if(odakleDapustiJaje == 0)
			{
				// If the chosen chute has already used up its share, no egg is released and the
				// choice is retried at once, further down, without the wave pause.
				if(ukupanBrojElemenataLGuTrenutnomTalasu > brojPustenihJajaLG )
				{	
                    // The 0.1 s wait comes before the front pooled egg is placed, named with its
                    // chute number, shown, has a nested renderer hidden, and gets its animation
                    // speed set and started.
                    yield return new WaitForSeconds(0.1f);
                    (redJaja.Peek() as GameObject).transform.position = pocetnaTackaJajetaLG;
                    (redJaja.Peek() as GameObject).transform.name = "0";
					(redJaja.Peek() as GameObject).SetActive(true);
					(redJaja.Peek() as GameObject).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Renderer>().enabled = false;
					(redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>()["KlasicnaTranslacijaFinalno"].speed = brzinaAnimacijePustanja+(randomKoeficientF*brzinaAnimacijePustanja);
                    (redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>().Play("KlasicnaTranslacijaFinalno");
				    // Moves the front object to the back of the queue so the next release uses a
				    // different pooled egg.
				    redJaja.Enqueue(redJaja.Peek());
                    redJaja.Dequeue();
					brojPustenihJajaLG++;
					jajePusteno = true;
				}
			}
			
			
			else if(odakleDapustiJaje == 1)
			{
				if(ukupanBrojElemenataLDuTrenutnomTalasu > brojPustenihJajaLD )
				{
                    yield return new WaitForSeconds(0.1f);
                    (redJaja.Peek() as GameObject).transform.position = pocetnaTackaJajetaLD;
                    (redJaja.Peek() as GameObject).transform.name = "1";
					(redJaja.Peek() as GameObject).SetActive(true);
					(redJaja.Peek() as GameObject).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Renderer>().enabled = false;
					(redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>()["KlasicnaTranslacijaFinalno"].speed = brzinaAnimacijePustanja+ (randomKoeficientF*brzinaAnimacijePustanja);;
                    (redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>().Play("KlasicnaTranslacijaFinalno");
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaLD++;
					jajePusteno = true;
				}
			}
			
			
			else if(odakleDapustiJaje == 2)
			{
				if(ukupanBrojElemenataDGuTrenutnomTalasu > brojPustenihJajaDG )
				{
                    yield return new WaitForSeconds(0.1f);
                    (redJaja.Peek() as GameObject).transform.position = pocetnaTackaJajetaDG;
                    (redJaja.Peek() as GameObject).transform.name = "2";
					(redJaja.Peek() as GameObject).SetActive(true);
					(redJaja.Peek() as GameObject).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Renderer>().enabled = false;
					(redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>()["KontraTranslacijaFinalno"].speed = brzinaAnimacijePustanja+ (randomKoeficientF*brzinaAnimacijePustanja);;
                    (redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>().Play("KontraTranslacijaFinalno");
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaDG++;
					jajePusteno = true;
				}
			}
			
			
			else if(odakleDapustiJaje == 3)
			{
				if(ukupanBrojElemenataDDuTrenutnomTalasu > brojPustenihJajaDD )
				{
                    yield return new WaitForSeconds(0.1f);
                    (redJaja.Peek() as GameObject).transform.position = pocetnaTackaJajetaDD;
                    (redJaja.Peek() as GameObject).transform.name = "3";
					(redJaja.Peek() as GameObject).SetActive(true);
					(redJaja.Peek() as GameObject).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetComponent<Renderer>().enabled = false;
					(redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>()["KontraTranslacijaFinalno"].speed = brzinaAnimacijePustanja+ (randomKoeficientF*brzinaAnimacijePustanja);;
                    (redJaja.Peek() as GameObject).transform.GetChild(0).GetComponent<Animation>().Play("KontraTranslacijaFinalno");
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaDD++;
					jajePusteno = true;
				}
			}

			

			// A released egg waits the wave pause before the next attempt. If the chosen chute was
			// full, a new attempt starts at once. With the quotas from generisiTalas, the open
			// chutes always cover the wave total, so an attempt eventually succeeds.
			if(jajePusteno)
			{
				brojPustenihJajaUTalasu++;
				yield return new WaitForSeconds(vremePauzeZaTalas[brojTrenutnogTalasa]);
				
				StartCoroutine(PustiJaje(vremePauzeZaTalas[brojTrenutnogTalasa],brojPustenihJajaUTalasu));
			}
			else
			{
                StartCoroutine(PustiJaje(0f, brojPustenihJajaUTalasu));
			}
		}
		else
		{
			/*Jedan talas je izgenirisan , sad pozivamo funkciju za sledeci.*/
			brojTrenutnogTalasa++;
			StartCoroutine("generisiTalas",brojTrenutnogTalasa);
		}


		
	}

    private void PreracunajWorldCoords()
    {
        // Top edge of detektorDna, assuming its mesh is one unit tall.
        worldPatos = detektorDna.transform.localScale.y / 2 + detektorDna.transform.position.y;
    }


	public void GameOver()
	{
		GameObject.Find("Zvuci").SendMessage("pustiGameOver");
		// Freezes all scaled time, including every coroutine wait, then shows the board and stores
		// the catch count if it beats the saved high score.
		Time.timeScale = 0f; 
		tablaGameOver.SetActive(true);
		if(brojacUhvacenihJaja > PlayerPrefs.GetInt("TrenutniHighScoreStariDizajn",0))
		{
			PlayerPrefs.SetInt("TrenutniHighScoreStariDizajn",brojacUhvacenihJaja);
			
		}
		
		GameObject.Find("Komunikacija").SendMessage("GameCenterPosaljiSkor");
	}

	public void unistiObjekat(GameObject objekatZaUnistavanje)
	{
		// Hidden first because Destroy only removes the object at the end of the frame.
		objekatZaUnistavanje.SetActive(false);
		Destroy(objekatZaUnistavanje);
		objekatZaUnistavanje = new GameObject();
		Destroy(objekatZaUnistavanje);

		


	}

	/// <summary>
	/// argumenti[0] must be a boxed float, the seconds the broken egg stays visible; argumenti[1]
	/// is the chute, where "0" or "1" means the left side.
	/// </summary>
	public IEnumerator PrikaziRazbijenoJaje(object[] argumenti)
	{
		GameObject.Find("Zvuci").SendMessage("pustiRazbijenoJaje");


        if (daLiJeZecAktivan)
        {
            // With the rabbit shown, a miss costs half and plays the chick sequence on the egg's
            // side.
            brojacIspustenih += 0.5f;

            if (argumenti[1].ToString() == "0" || argumenti[1].ToString() == "1")
               StartCoroutine(pustiPilistorca("levo"));
            else
                StartCoroutine(pustiPilistorca("desno"));
        }
        else
        {
            brojacIspustenih += 1f;
        }
		
        
        
        SetujStanjePenala();


        

		// At three or more misses, all eggs and chicks are switched off recursively and the step
		// indicators are hidden, before the broken egg is shown.
		if(brojacIspustenih >= brojPropustenihJajaPreKraja)
		{
			krajIgre = true;

			SetActiveRecursively(RoditeljJaja,false);
			SetActiveRecursively(PilistorciLevo,false);
			SetActiveRecursively(PilistorciDesno,false);
			PogasiSvaCrnoBelaJaja();
		}

		if(argumenti[1].ToString() == "0" || argumenti[1].ToString() == "1")
		{
			levoJajePolomljeno.SetActive(true);
			// This wait uses scaled time, so it pauses while timeScale is 0.
			yield return new WaitForSeconds((float)(argumenti[0])); //Koliko ostaje da se prikazuje na ekranu razbijeno jaje
			levoJajePolomljeno.SetActive(false);
		}
		else
		{
			desnoJajePolomljeno.SetActive(true);
			yield return new WaitForSeconds((float)(argumenti[0]));
			desnoJajePolomljeno.SetActive(false);
		}

		// GameOver comes only after the broken egg has been shown and hidden.
		if(brojacIspustenih >= brojPropustenihJajaPreKraja)	GameOver();

		

	}

    /// <summary>
    /// Loops forever: wait, show the rabbit for 10 s, hide it, then start a fresh copy with the
    /// same delay.
    /// </summary>
    public IEnumerator pokreniPaljenjeZeca(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        Zec.SetActive(true);
        daLiJeZecAktivan = true;
        yield return new WaitForSeconds(10f);
        Zec.SetActive(false);
        daLiJeZecAktivan = false;
        StartCoroutine(pokreniPaljenjeZeca(vreme));
    }

    /// <summary>
    /// Sets each descendant's own active flag, not just the root, so children stay off even if the
    /// root is reactivated later.
    /// </summary>
    public static void SetActiveRecursively(GameObject rootObject, bool active)
    {
        rootObject.SetActive(active);
        foreach (Transform childTransform in rootObject.transform)
        {
            SetActiveRecursively(childTransform.gameObject, active);
        }
    }

	/// <summary>
	/// Hides the first five indicators of every chute.
	/// </summary>
	public void PogasiSvaCrnoBelaJaja()
	{
		for(int i = 0; i < 5; i++)
		{
			crnoBelaJajaLG[i].SetActive(false);
			crnoBelaJajaLD[i].SetActive(false); 
			crnoBelaJajaDG[i].SetActive(false);
			crnoBelaJajaDD[i].SetActive(false);
		}
	}

    public void IdinaPrvuScenu()
    {
        // Loads the first scene in the build settings.
        Application.LoadLevel(0);
	}

	public void Restartuj()
	{
		// Reloads the current scene, which runs Awake and Start again.
		Application.LoadLevel(Application.loadedLevel);
	}



	/// <summary>
	/// argumenti[0] is the chute and argumenti[1] the step, both boxed ints. The egg leaves the
	/// previous step, whose counter drops and which hides at 0, and enters this step, whose counter
	/// rises. Example: two eggs on step 2 give name "2"; when one moves on it becomes "1" and stays
	/// visible.
	/// </summary>
	public void PaliCrnoBelaJaja(object[] argumenti)
	{
		int kojiNiz = (int)(argumenti[0]);
		int KojiElement = (int)(argumenti[1]);
		if(kojiNiz == 0)
		{
			if(KojiElement>0)
			{
				if(int.Parse(crnoBelaJajaLG[KojiElement-1].name) == 1)
				{
					crnoBelaJajaLG[KojiElement-1].SetActive(false);
					crnoBelaJajaLG[KojiElement-1].name = "0";
				}
				else
				{
					int pomocniInt = int.Parse(crnoBelaJajaLG[KojiElement-1].name) - 1;
					crnoBelaJajaLG[KojiElement-1].name = pomocniInt.ToString();
				}
			}
			
			crnoBelaJajaLG[KojiElement].SetActive(true);
			int pomocniInt2 = int.Parse(crnoBelaJajaLG[KojiElement].name) + 1;
			crnoBelaJajaLG[KojiElement].name = pomocniInt2.ToString();
			
			GameObject.Find("Zvuci").SendMessage("pustiMoveLG");
		}


		else if(kojiNiz == 1)
		{
			if(KojiElement>0)
			{
				if(int.Parse(crnoBelaJajaLD[KojiElement-1].name) == 1)
				{
					crnoBelaJajaLD[KojiElement-1].SetActive(false);
					crnoBelaJajaLD[KojiElement-1].name = "0";
				}
				else
				{
					int pomocniInt = int.Parse(crnoBelaJajaLD[KojiElement-1].name) - 1;
					crnoBelaJajaLD[KojiElement-1].name = pomocniInt.ToString();
				}
			}
			
			crnoBelaJajaLD[KojiElement].SetActive(true);
			int pomocniInt2 = int.Parse(crnoBelaJajaLD[KojiElement].name) + 1;
			crnoBelaJajaLD[KojiElement].name = pomocniInt2.ToString();
			
			GameObject.Find("Zvuci").SendMessage("pustiMoveLD");
		}
		else if(kojiNiz == 2)
		{
			if(KojiElement>0)
			{
				if(int.Parse(crnoBelaJajaDG[KojiElement-1].name) == 1)
				{
					crnoBelaJajaDG[KojiElement-1].SetActive(false);
					crnoBelaJajaDG[KojiElement-1].name = "0";
				}
				else
				{
					int pomocniInt = int.Parse(crnoBelaJajaDG[KojiElement-1].name) - 1;
					crnoBelaJajaDG[KojiElement-1].name = pomocniInt.ToString();
				}
			}
			
			crnoBelaJajaDG[KojiElement].SetActive(true);
			int pomocniInt2 = int.Parse(crnoBelaJajaDG[KojiElement].name) + 1;
			crnoBelaJajaDG[KojiElement].name = pomocniInt2.ToString();
			
			GameObject.Find("Zvuci").SendMessage("pustiMoveDG");
		}

		else if(kojiNiz == 3)
		{
			if(KojiElement>0)
			{
				if(int.Parse(crnoBelaJajaDD[KojiElement-1].name) == 1)
				{
					crnoBelaJajaDD[KojiElement-1].SetActive(false);
					crnoBelaJajaDD[KojiElement-1].name = "0";
				}
				else
				{
					int pomocniInt = int.Parse(crnoBelaJajaDD[KojiElement-1].name) - 1;
					crnoBelaJajaDD[KojiElement-1].name = pomocniInt.ToString();
				}
			}
			
			crnoBelaJajaDD[KojiElement].SetActive(true);
			int pomocniInt2 = int.Parse(crnoBelaJajaDD[KojiElement].name) + 1;
			crnoBelaJajaDD[KojiElement].name = pomocniInt2.ToString();
			
			GameObject.Find("Zvuci").SendMessage("pustiMoveDD");
		}
	}

	/// <summary>
	/// Called on a catch: clears the chute's last step (index 4) outright, setting its counter to
	/// "0" whatever it held.
	/// </summary>
	public void ugasiZadnjeJajeIzNizaDiskretnih(int kojiNiz)
	{
		switch(kojiNiz)
		{
		case 0:
			crnoBelaJajaLG[4].SetActive(false);
			crnoBelaJajaLG[4].name = "0";
			break;

		case 1:
			crnoBelaJajaLD[4].SetActive(false);
			crnoBelaJajaLD[4].name = "0";
			break;

		case 2:
			crnoBelaJajaDG[4].SetActive(false);
			crnoBelaJajaDG[4].name = "0";
			break;

		case 3:
			crnoBelaJajaDD[4].SetActive(false);
			crnoBelaJajaDD[4].name = "0";
			break;

		default:
			break;
		}
	}
	

	public void podesiVuka(int pozicija)
	{
        // Hides both wolves and all arms first, so exactly one arm and one wolf remain for 0–3.
        // Any other value is still stored in pozicijaKorpe, and then nothing shows and no egg can
        // match.
        vuk_levo.SetActive(false);
        vuk_desno.SetActive(false);
        ruka_lg.SetActive(false);
        ruka_ld.SetActive(false);
        ruka_dg.SetActive(false);
        ruka_dd.SetActive(false);
		pozicijaKorpe = pozicija;
		switch(pozicija)
		{
			case 0:
            ruka_lg.SetActive(true);
				vuk_levo.SetActive(true);
				break;
			
			case 1:
            ruka_ld.SetActive(true);
				vuk_levo.SetActive(true);
				break;
			
			case 2:
            ruka_dg.SetActive(true);
				vuk_desno.SetActive(true);
				break;
			
			case 3:
            ruka_dd.SetActive(true);
				vuk_desno.SetActive(true);
				break;
			
			default:
				break;
	
		}
	}

	/// <summary>
	/// Redraws the indicators from brojacIspustenih: whole misses show steady and a half miss
	/// blinks the next one. Example: 1.5 shows the first steady and the second blinking; 3 and 3.5
	/// show all three; any other value leaves all hidden.
	/// </summary>
	public void SetujStanjePenala()
	{
        brojIspustenihJajaTXT.text = brojacIspustenih.ToString();
                penalPilici[0].GetComponent<Animation>().Stop();
                penalPilici[1].GetComponent<Animation>().Stop();
                penalPilici[2].GetComponent<Animation>().Stop();
                // Re-enables each indicator's first child before hiding the indicators, so every
                // redraw starts from the same state.
                penalPilici[0].transform.GetChild(0).gameObject.SetActive(true);
                penalPilici[1].transform.GetChild(0).gameObject.SetActive(true);
                penalPilici[2].transform.GetChild(0).gameObject.SetActive(true);

                penalPilici[0].SetActive(false);
                penalPilici[1].SetActive(false);
                penalPilici[2].SetActive(false);

				if(brojacIspustenih == 0)
				{
				}
				else if(brojacIspustenih == 0.5f)
				{
                    penalPilici[0].SetActive(true);
                    penalPilici[0].GetComponent<Animation>().Play("PiloTreptAnimacija");
				}
				else if(brojacIspustenih == 1)
				{
                    penalPilici[0].SetActive(true);
				}

				else if(brojacIspustenih == 1.5f)
				{
                    penalPilici[0].SetActive(true);
                    penalPilici[1].SetActive(true);
                    penalPilici[1].GetComponent<Animation>().Play("PiloTreptAnimacija");
				}
				else if (brojacIspustenih == 2)
				{
                    penalPilici[0].SetActive(true);
                    penalPilici[1].SetActive(true);
				}
				else if(brojacIspustenih == 2.5f)
				{
					penalPilici[0].SetActive(true);
					penalPilici[1].SetActive(true);
					penalPilici[2].SetActive(true);
                    penalPilici[2].GetComponent<Animation>().Play("PiloTreptAnimacija");
				}
				else if(brojacIspustenih == 3 || brojacIspustenih == 3.5f)
				{
					penalPilici[0].SetActive(true);
					penalPilici[1].SetActive(true);
					penalPilici[2].SetActive(true);
				}

        }

	/// <summary>
	/// Shows the side's first four children in turn for 0.5 s each, 2 s in all; the parent needs at
	/// least four children.
	/// </summary>
	private IEnumerator pustiPilistorca(string levoIliDesno)
	{
		if(levoIliDesno =="levo")
		{
			PilistorciLevo.transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciLevo.transform.GetChild(0).gameObject.SetActive(false);
			PilistorciLevo.transform.GetChild(1).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciLevo.transform.GetChild(1).gameObject.SetActive(false);
			PilistorciLevo.transform.GetChild(2).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciLevo.transform.GetChild(2).gameObject.SetActive(false);
			PilistorciLevo.transform.GetChild(3).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciLevo.transform.GetChild(3).gameObject.SetActive(false);
		}
		else
		{
			PilistorciDesno.transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciDesno.transform.GetChild(0).gameObject.SetActive(false);
			PilistorciDesno.transform.GetChild(1).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciDesno.transform.GetChild(1).gameObject.SetActive(false);
			PilistorciDesno.transform.GetChild(2).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciDesno.transform.GetChild(2).gameObject.SetActive(false);
			PilistorciDesno.transform.GetChild(3).gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			PilistorciDesno.transform.GetChild(3).gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// The 0.3 s delay separates the reset sound from the catch sound played in the same frame.
	/// </summary>
	public IEnumerator pustiZvukResetPenala()
	{
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Zvuci").SendMessage("pustiReset");
	}


	public void podigniLogInDijalogZaGoogleSignIn()
	{
		
		leader_board_meni.SetActive(true);

	}

	public void podigniPauzu()
	{
		// The pause panel never opens while the start screen is visible.
		if(!InicijalniStartRoditeljGO.activeInHierarchy)
			holderPauza.SetActive(true);
	}
	public void podigniPauzuIzKomunikacije()
	{
		// Same guard as OnApplicationPause, for callers outside the lifecycle events.
		if(krajIgre == false && leader_board_meni.activeInHierarchy == false && InicijalniStartRoditeljGO.activeInHierarchy == false && dugme_A_B_meni.activeInHierarchy == false)
			podigniPauzu();
	}

	/// <summary>
	/// Begins play: hides the start screen, resumes time, shows 0 catches, puts the catcher at
	/// position 0 and starts both the egg generator and the rabbit cycle. Each call starts another
	/// pair of these chains alongside any that are already running.
	/// </summary>
	public void InicijalniStart()
	{
		InicijalniStartRoditeljGO.SetActive(false);
		Time.timeScale = 1f;
		
		
		// Only the text is reset here; the catch counter itself is reset in Start.
		brojUhvacenihJajaTXT.text = "0";
		
		brojTrenutnogTalasa = 0;
		podesiVuka(0);
		StartCoroutine("pokreniGenerator");
        StartCoroutine(pokreniPaljenjeZeca(vremeZaPaljenjeZeca));
	}

	public void podesiStanjeOldDesign(bool jeLiPrviPut)
	{
		// On first run the start screen waits for InicijalniStart; otherwise play begins
		// immediately.
		if(jeLiPrviPut)
		{
			InicijalniStartRoditeljGO.SetActive(true);
		}
		else
		{
			InicijalniStart();
		}
	}

}
