/*
 * Runs a catch-the-falling-eggs round: four hens, one per corner lane, release pooled eggs in
 * waves while the player taps buttons to move a wolf between the four lanes. Start builds the egg
 * pool and the per-wave tables, then starts the wave chain (pokreniGenerator, then generisiTalas,
 * then PustiJaje, which restarts itself egg by egg), a repeating rabbit timer and an ambient hen
 * sound loop. Each frame Update reads input and tests the active eggs against the catch band of
 * the wolf's lane, raising score and coins and clearing penalties at set counts. Misses are
 * handled by DeaktivirajObjekat, which adds to the shared miss counter and redraws the penalty
 * icons. When that counter reaches the limit it sets krajIgre, which ends the PustiJaje chain and
 * leads to GameOver. Pausing sets Time.timeScale to 0, which freezes all the WaitForSeconds-based
 * timing here.
 */
using UnityEngine;
using System.Collections;

public class GlavnaSkripta : MonoBehaviour
{
	
	/// <summary>
	/// Camera used for two things: raycasting taps onto the button colliders, and converting
	/// viewport corners to world coordinates in PreracunajWorldCoords.
	/// </summary>
	public Camera cam;
	
	/// <summary>
	/// Seconds between rabbit appearances. pokreniPaljenjeZeca waits this long and then shows the
	/// rabbit for 5 seconds, so one cycle takes 20 seconds.
	/// </summary>
	private float vremeZaPaljenjeZeca = 15f;
	
	/// <summary>
	/// World-space bottom edge, left edge and right edge of the camera view, filled by
	/// PreracunajWorldCoords at the near clip plane.
	/// </summary>
	public float worldPatos;
	public float levaGranica;
	public float desnaGranica;
	
	/// <summary>
	/// Base speed multiplier for egg animations. Each egg's speed is this times (1 + random
	/// coefficient), and Start scales the base catch time by it.
	/// </summary>
	private float brzinaAnimacijePustanja=1f;
	/// <summary>
	/// Length of the three per-wave tables. Start writes indices 0 to 19, so this has to stay at
	/// least 20.
	/// </summary>
	public int maksimalanBrojTalasa=20;
	
	
	
	
	
	/// <summary>
	/// Spawn points of the four lanes, set in Start. The first letter of the suffix matches the x
	/// side (-92.4 or 92.4) and the second matches the height (18.9 or -18.82).
	/// </summary>
	private Vector3 pocetnaTackaJajetaLG;
	private Vector3 pocetnaTackaJajetaLD;
	private Vector3 pocetnaTackaJajetaDG;
	private Vector3 pocetnaTackaJajetaDD;
	
	private Vector3 pozicijaKokoskeLG;
	private Vector3 pozicijaKokoskeLD;
	private Vector3 pozicijaKokoskeDG;
	private Vector3 pozicijaKokoskeDD;
	
	/// <summary>
	/// Hen objects, one per lane. PustiJaje plays their AnimacijaSnosi clip just before the egg
	/// appears.
	/// </summary>
	public GameObject roditeljKokoskaLG;
	public GameObject roditeljKokoskaLD;
	public GameObject roditeljKokoskaDG;
	public GameObject roditeljKokoskaDD;
	
	/// <summary>
	/// Rabbit object toggled by pokreniPaljenjeZeca. While daLiJeZecAktivan is true, a miss costs
	/// half a point and spawns a chick animation.
	/// </summary>
	public GameObject Zec;
	
	public bool daLiJeZecAktivan;
	
	public GameObject holderPauza;
	
	public GameObject dugmePauza;
	public GameObject dugmeA;
	public GameObject dugmeB;
	
	public GameObject dugmeLeaderboard;
	public GameObject leader_board_meni;
	
	
	/// <summary>
	/// Milliseconds an egg at speed factor 1 takes to reach its catch moment; this is the basis of
	/// the clash check in PustiJaje.
	/// </summary>
	private float osnovnoVremeHvatanjaJajeta=1750f;
	/// <summary>
	/// Predicted catch times of released eggs, as long milliseconds. proveriDaLiJemogucePustitiJaje
	/// reads and prunes it.
	/// </summary>
	private ArrayList listaVremenaHvatanja;
	
	/// <summary>
	/// Chick instances spawned on misses while the rabbit is shown; GameOver hides all of them.
	/// </summary>
	private ArrayList pilistorci;
	
	/// <summary>
	/// Catch bands: a band spans the object's y position plus or minus half its localScale.y. Upper
	/// lanes 0 and 2 use gornji, lower lanes 1 and 3 use donji.
	/// </summary>
	public GameObject gornjiOpsegHvatanja;
	public GameObject donjiOpsegHvatanja;
	
	public GameObject pileAnimacija;
	
	public GameObject dugme_A_B_meni;
	
	
	
	
	
	/// <summary>
	/// Per-wave tables indexed by brojTrenutnogTalasa: the total eggs in the wave, the seconds
	/// between releases, and the limit that bounds the random speed spread (a larger limit gives a
	/// narrower spread).
	/// </summary>
	public int[] tezineTalasa;
	public float[] vremePauzeZaTalas;
	public float[] granicneVrednostiKoeficientaBrzine;
	
	/// <summary>
	/// Index of the running wave. PustiJaje increments it when a wave ends, and generisiTalas
	/// clamps it to the last table entry.
	/// </summary>
	public int brojTrenutnogTalasa;
	
	/// <summary>
	/// Extra seconds added to a release whose catch time clashes with another egg's.
	/// </summary>
	private float dodatniDelayGlobalna=0.5f;
	
	private bool okreciSeBrze=true;

	/// <summary>
	/// Playback speed of the chick's mrdajL clip.
	/// </summary>
	private float brzinaAnimacijePilistorca=0.2f;

	/// <summary>
	/// Tap targets for the four wolf positions. Update matches them by transform against the
	/// raycast hit.
	/// </summary>
	public GameObject dugmeLG;
	public GameObject dugmeLD;
	public GameObject dugmeDG;
	public GameObject dugmeDD;
	
	/// <summary>
	/// Parent of every pooled egg. Update scans its children for catches, and the end of the game
	/// deactivates it recursively.
	/// </summary>
	public GameObject RoditeljJaja;
	
	private bool idiNadesno=true;
	
	public GameObject tablaGameOver;
	
	/// <summary>
	/// Current wolf lane, 0 to 3, in the same order as the suffixes LG, LD, DG, DD and the egg
	/// names "0" to "3".
	/// </summary>
	private int pozicijaVuka=0;
	public GameObject vukLG;
	public GameObject vukLD;
	public GameObject vukDG;
	public GameObject vukDD;
	
	
	/// <summary>
	/// Shows brojacUhvacenihJaja, which is the score.
	/// </summary>
	public TextMesh brojUhvacenihJajaTXT;
	
	public int brojacUhvacenihJaja;
	
	/// <summary>
	/// Miss count in halves: a normal miss adds 1 and a miss while the rabbit is shown adds 0.5.
	/// podesiPenale draws it, and it is reset to 0 at the catch counts in resetPenala.
	/// </summary>
	public float brojacIspustenih=0f;
	
	/// <summary>
	/// The game ends when brojacIspustenih reaches this value.
	/// </summary>
	private float brojPropustenihJajaPreKraja=3f;
	
	
	/// <summary>
	/// Per-lane quota for the current wave, and the number already released from that lane.
	/// generisiTalas sets both and PustiJaje compares them.
	/// </summary>
	private int ukupanBrojElemenataLGuTrenutnomTalasu;
	private int brojPustenihJajaLG=0;
	
	private int ukupanBrojElemenataLDuTrenutnomTalasu;
	private int brojPustenihJajaLD=0;
	
	private int ukupanBrojElemenataDGuTrenutnomTalasu;
	private int brojPustenihJajaDG=0;
	
	private int ukupanBrojElemenataDDuTrenutnomTalasu;
	private int brojPustenihJajaDD=0;
	
	
	
	/// <summary>
	/// How far in milliseconds a stored catch time may lie from a new one before it is pruned; this
	/// is twice the base catch time.
	/// </summary>
	private float vremeCuvanjaHvatanja;
	
	/// <summary>
	/// Penalty icons for the three miss slots: pp marks a half miss and cp a full miss in that
	/// slot, chosen by podesiPenale.
	/// </summary>
	public GameObject pp0;
	public GameObject cp0;
	
	public GameObject pp1;
	public GameObject cp1;
	
	public GameObject pp2;
	public GameObject cp2;
	
	public GameObject exit_menu;
	public GameObject SlovoBEngleski;
	public GameObject SlovoBRuski;
	
	/// <summary>
	/// Catch counts at which the miss counter is cleared.
	/// </summary>
	private int[] resetPenala={200,500};
	
	public bool dozvoljenPrikazNaOnResume=true;
	
	
	/// <summary>
	/// When the application is sent to the background (arg true) and the game is not over, this
	/// raises the pause menu, which also sets Time.timeScale to 0.
	/// </summary>
	private void OnApplicationPause(bool arg)
	{
		if(arg)
		{				
			if(!krajIgre)
			{
				podigniPauzu();	
			}
		}
	}
	
	
	
	/// <summary>
	/// Pool of 50 eggs that is rotated front to back as eggs are released; the front egg is reused
	/// whether or not it is still active.
	/// </summary>
	private Queue redJaja;
	private GameObject novoJaje;
	/// <summary>
	/// Set once the miss limit is reached. It stops PustiJaje and keeps OnApplicationPause from
	/// raising the pause menu.
	/// </summary>
	public bool krajIgre;
	void Start ()
	{
		// Forces landscape orientation.
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		// Base catch time scaled by the global release speed (1 here, so it stays 1750 ms).
		// vremeCuvanjaHvatanja, twice that, is how long a recorded catch time is kept for collision checks.
		osnovnoVremeHvatanjaJajeta=osnovnoVremeHvatanjaJajeta*brzinaAnimacijePustanja;
		vremeCuvanjaHvatanja=osnovnoVremeHvatanjaJajeta*2;
		listaVremenaHvatanja=new ArrayList();
		pilistorci=new ArrayList();
		
		krajIgre=false;

		brojacUhvacenihJaja=0;
		brojUhvacenihJajaTXT.text="0";
		// Shows the wolf at lane 0 so that pozicijaVuka and the visible wolf agree from the start.
		podesiPozicijuVuka(0);
		
		pocetnaTackaJajetaLG=new Vector3(-92.4f,18.9f,70f);
		pocetnaTackaJajetaLD=new Vector3(-92.4f,-18.82f,70f);
		pocetnaTackaJajetaDG=new Vector3(92.4f,18.9f,70f);
		pocetnaTackaJajetaDD=new Vector3(92.4f,-18.82f,70f);
		
		// Loads 50 eggs from Resources and parents them under RoditeljJaja; PustiJaje positions
		// and enables each one when it is released.
		redJaja=new Queue();
		for(int i=0;i<50;i++)
		{
			novoJaje=Instantiate(Resources.Load("PrefabsWolf/JajePrefab"))as GameObject;
			novoJaje.transform.parent=RoditeljJaja.transform;
			redJaja.Enqueue(novoJaje);
			novoJaje=null;
		}
		
		
		
		// Fills worldPatos, levaGranica and desnaGranica.
		PreracunajWorldCoords();
		
		
		// Allocated at maksimalanBrojTalasa, but the assignments below write only indices 0 to 19.
		tezineTalasa=new int[maksimalanBrojTalasa];
		vremePauzeZaTalas=new float[maksimalanBrojTalasa];
		granicneVrednostiKoeficientaBrzine=new float[maksimalanBrojTalasa];
		
		// Eggs per wave: rises every three waves, from 5 up to 40.
		tezineTalasa[0]=5;
		tezineTalasa[1]=5;
		tezineTalasa[2]=5;
		
		tezineTalasa[3]=10;
		tezineTalasa[4]=10;
		tezineTalasa[5]=10;
		
		tezineTalasa[6]=20;
		tezineTalasa[7]=20;
		tezineTalasa[8]=20;
		
		tezineTalasa[9]=25;
		tezineTalasa[10]=25;
		tezineTalasa[11]=25;
		
		tezineTalasa[12]=30;
		tezineTalasa[13]=30;
		tezineTalasa[14]=30;
		
		tezineTalasa[15]=35;
		tezineTalasa[16]=35;
		tezineTalasa[17]=35;
		
		tezineTalasa[18]=40;
		tezineTalasa[19]=40;
		
		
		
		
      
        // Seconds between two releases in each wave, falling from 3 to 0.6.
        vremePauzeZaTalas[0]=3;
		vremePauzeZaTalas[1]=2;
		vremePauzeZaTalas[2]=1.8f;
		
		vremePauzeZaTalas[3]=1.64f;
		vremePauzeZaTalas[4]=1.44f;
		vremePauzeZaTalas[5]=1.34f;
		
		vremePauzeZaTalas[6]=1.14f;
		vremePauzeZaTalas[7]=1.04f;
		vremePauzeZaTalas[8]=0.94f;
		
		vremePauzeZaTalas[9]=0.89f;
		vremePauzeZaTalas[10]=0.79f;
		vremePauzeZaTalas[11]=0.74f;
		
		vremePauzeZaTalas[12]=0.69f;
		vremePauzeZaTalas[13]=0.67f;
		vremePauzeZaTalas[14]=0.65f;
		
		vremePauzeZaTalas[15]=0.64f;
		vremePauzeZaTalas[16]=0.63f;
		vremePauzeZaTalas[17]=0.62f;
		
		vremePauzeZaTalas[18]=0.61f;
		vremePauzeZaTalas[19]=0.6f;
		
		 
		// Speed-spread limits: the random coefficient lies within plus or minus 1/limit. Wave 0
		// (5.0) therefore gives speeds 0.8 to 1.2, and wave 19 (2) gives 0.5 to 1.5.
		granicneVrednostiKoeficientaBrzine[0]=5.0f;
		granicneVrednostiKoeficientaBrzine[1]=4.6f;
		granicneVrednostiKoeficientaBrzine[2]=4.4f;
		
		granicneVrednostiKoeficientaBrzine[3]=4.0f;
		granicneVrednostiKoeficientaBrzine[4]=3.6f;
		granicneVrednostiKoeficientaBrzine[5]=3.4f;
		
		granicneVrednostiKoeficientaBrzine[6]=3.2f;
		granicneVrednostiKoeficientaBrzine[7]=3f;
		granicneVrednostiKoeficientaBrzine[8]=2.9f;
		
		granicneVrednostiKoeficientaBrzine[9]=2.8f;
		granicneVrednostiKoeficientaBrzine[10]=2.7f;
		granicneVrednostiKoeficientaBrzine[11]=2.6f;
		
		granicneVrednostiKoeficientaBrzine[12]=2.5f;
		granicneVrednostiKoeficientaBrzine[13]=2.4f;
		granicneVrednostiKoeficientaBrzine[14]=2.3f;
		
		granicneVrednostiKoeficientaBrzine[15]=2.25f;
		granicneVrednostiKoeficientaBrzine[16]=2.2f;
		granicneVrednostiKoeficientaBrzine[17]=2.15f;
		
		granicneVrednostiKoeficientaBrzine[18]=2.1f;
		granicneVrednostiKoeficientaBrzine[19]=2;
		
		
		brojTrenutnogTalasa=0;
		// Begins the wave chain. pokreniGenerator starts the ambient hen sound loop and, one
		// second later, wave 0.
		StartCoroutine("pokreniGenerator");
		
		
		// The rabbit cycle runs independently of the waves.
		StartCoroutine(pokreniPaljenjeZeca(vremeZaPaljenjeZeca));
		
		// Optional Komunikacija object. When it is absent, kom stays null, and GameOver checks for
		// that.
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}
	
	
	public IEnumerator pokreniGenerator()
	{
		// Sounds are played by SendMessage to the object named Zvuci, and only when that object
		// exists; the same pattern repeats throughout.
		if(GameObject.Find("Zvuci")!=null)
		{
			GameObject.Find("Zvuci").SendMessage("pustiGameStart");
		}
		StartCoroutine("pustajKokoskuPonekada");
		yield return new WaitForSeconds(1f);
		StartCoroutine("generisiTalas",brojTrenutnogTalasa);
	}
	
	
	
	void Update ()
	{
		// Escape opens the pause menu only when neither the game-over board nor the pause menu is
		// already shown.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!tablaGameOver.activeInHierarchy)
			{
				if(!holderPauza.activeInHierarchy)
				{
					podigniPauzu();
				}
			}
		}
		
		
		
		// A press either selects a wolf lane or starts the pause button's pressed animation. The
		// pause itself happens on release over the same button.
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition); 
			if (Physics.Raycast(ray,out hit)) 
			{
				if(hit.transform==dugmeLG.transform)
				{
					podesiPozicijuVuka(0);
					
				}
				else if(hit.transform==dugmeLD.transform)
				{
					podesiPozicijuVuka(1);
					
				}
				else if(hit.transform==dugmeDG.transform)
				{
					podesiPozicijuVuka(2);	
				}
				else if(hit.transform==dugmeDD.transform)
				{
					podesiPozicijuVuka(3);
				}
				else if(hit.transform==dugmePauza.transform)
				{
					
					AnimacijaDugmeta(hit.transform.name,0);
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition); 
			if (Physics.Raycast(ray,out hit)) 
			{
				// Releasing over the pause button clears its pressed animation and raises the
				// pause menu.
				if(hit.transform==dugmePauza.transform)
				{
					if(GameObject.Find("Zvuci")!=null)
					{
						GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					}
					AnimacijaDugmeta(hit.transform.name,1);	
					podigniPauzu();
				}
			}
		}
		
		
		
		// This is a single flag, so however many eggs are caught in one frame, the score steps
		// below run once.
		bool ulovio=false;
		foreach (Transform child in RoditeljJaja.transform)
		{
			if(child.gameObject.activeInHierarchy)
			{
				// An egg's name holds its lane, set when it is released. It is caught only when
				// the wolf is in that lane and the y of its first child lies strictly inside that
				// lane's band.
				if(child.name=="0")
				{
					if(pozicijaVuka==0)
					{
						// Upper-lane band check: with gornji at y 10 and scale 4, eggs with 8 < y
						// < 12 are caught.
						if(child.GetChild(0).transform.position.y<gornjiOpsegHvatanja.transform.position.y+gornjiOpsegHvatanja.transform.localScale.y/2)
						{
							if(child.GetChild(0).transform.position.y>gornjiOpsegHvatanja.transform.position.y-gornjiOpsegHvatanja.transform.localScale.y/2)
							{
								// Renaming to "uhvaceno" stops the egg from matching a lane again
								// until PustiJaje names it on its next release.
								child.gameObject.SetActive(false);
								child.name="uhvaceno";
								ulovio=true;
							}
						}
					}
				}
				else if(child.name=="1")
				{
					if(pozicijaVuka==1)
					{
						if(child.GetChild(0).transform.position.y<donjiOpsegHvatanja.transform.position.y+donjiOpsegHvatanja.transform.localScale.y/2)
						{
							if(child.GetChild(0).transform.position.y>donjiOpsegHvatanja.transform.position.y-donjiOpsegHvatanja.transform.localScale.y/2)
							{
								child.gameObject.SetActive(false);
								child.name="uhvaceno";
								ulovio=true;
							}
						}	
					}
				}
				else if(child.name=="2")
				{
					if(pozicijaVuka==2)
					{
						if(child.GetChild(0).transform.position.y<gornjiOpsegHvatanja.transform.position.y+gornjiOpsegHvatanja.transform.localScale.y/2)
						{
							if(child.GetChild(0).transform.position.y>gornjiOpsegHvatanja.transform.position.y-gornjiOpsegHvatanja.transform.localScale.y/2)
							{
								child.gameObject.SetActive(false);
								child.name="uhvaceno";
								ulovio=true;
							}
						}	
					}	
				}
				else if(child.name=="3")
				{
					if(pozicijaVuka==3)
					{
						if(child.GetChild(0).transform.position.y<donjiOpsegHvatanja.transform.position.y+donjiOpsegHvatanja.transform.localScale.y/2)
						{
							if(child.GetChild(0).transform.position.y>donjiOpsegHvatanja.transform.position.y-donjiOpsegHvatanja.transform.localScale.y/2)
							{
								child.gameObject.SetActive(false);
								child.name="uhvaceno";
								ulovio=true;
							}
						}	
					}	
				}
			}
			
		}
		
		if(ulovio)
		{
			if(GameObject.Find("Zvuci")!=null)
			{
				GameObject.Find("Zvuci").SendMessage("pustiEggCollect");
			}
			
			
			brojacUhvacenihJaja+=1;
			brojUhvacenihJajaTXT.text=brojacUhvacenihJaja.ToString();
			UhvatioJednoJaje();
			
			// The miss counter is cleared at exactly 200 and 500 catches, and the icons are
			// redrawn.
			if(brojacUhvacenihJaja==resetPenala[0]||brojacUhvacenihJaja==resetPenala[1])
			{
				brojacIspustenih=0;
				podesiPenale();
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Awards coins at fixed catch counts: 1 at 3, 6 and 9; 2 at 12, 16 and 20; 3 at 25 and 30; 4
	/// at 35, 40 and 45; 5 at 51; then 5 at every multiple of 6 above 51 (54, 60, ...). That adds
	/// up to 32 coins by catch 51. Both coin labels are refreshed on every call.
	/// </summary>
	private void UhvatioJednoJaje()
	{
		if(brojacUhvacenihJaja==3||brojacUhvacenihJaja==6||brojacUhvacenihJaja==9)
		{
			brojSkupljenihCoina+=1;
		}
		else if(brojacUhvacenihJaja==12||brojacUhvacenihJaja==16||brojacUhvacenihJaja==20)
		{
			brojSkupljenihCoina+=2;
		}
		else if(brojacUhvacenihJaja==25||brojacUhvacenihJaja==30)
		{
			brojSkupljenihCoina+=3;
		}
		else if(brojacUhvacenihJaja==35||brojacUhvacenihJaja==40||brojacUhvacenihJaja==45)
		{
			brojSkupljenihCoina+=4;
		}
		else if(brojacUhvacenihJaja==51)
		{
			brojSkupljenihCoina+=5;
		}
		else if(brojacUhvacenihJaja>51)
		{
			if(brojacUhvacenihJaja%6==0)
			{
				brojSkupljenihCoina+=5;
			}
		}
		
		brojCoinaText.text=brojSkupljenihCoina.ToString();
		finalBrojCoinaText.text=brojSkupljenihCoina.ToString();
	}

	
	public void generisiTalas(int brojTalasa)
	{
		// Wave numbers past the end of the table are clamped, so after the last wave the game
		// repeats it at the highest difficulty.
		if(brojTalasa>(tezineTalasa.Length-1))
		{
			brojTalasa=tezineTalasa.Length-1;
		}
		
		brojTrenutnogTalasa=brojTalasa;
		
		
		
		// Resets the per-lane release counts for the new wave.
		brojPustenihJajaLG=0;
		brojPustenihJajaLD=0;
		
		brojPustenihJajaDG=0;
		brojPustenihJajaDD=0;

		// Lane quota = weight/5 + Random.Range(-weight/10, weight/10) + 1, using integer division
		// and an exclusive upper bound. For weight 10 that is 2 + (-1 or 0) + 1, so 2 or 3; for
		// weight 5 the range is (0,0), giving 2.
		ukupanBrojElemenataLGuTrenutnomTalasu=(tezineTalasa[brojTrenutnogTalasa]/5)+Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10,tezineTalasa[brojTrenutnogTalasa]/10)+1;
		ukupanBrojElemenataLDuTrenutnomTalasu=(tezineTalasa[brojTrenutnogTalasa]/5)+Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10,tezineTalasa[brojTrenutnogTalasa]/10)+1;
		
		ukupanBrojElemenataDGuTrenutnomTalasu=(tezineTalasa[brojTrenutnogTalasa]/5)+Random.Range(-tezineTalasa[brojTrenutnogTalasa]/10,tezineTalasa[brojTrenutnogTalasa]/10)+1;
		// DD takes the remainder, so the four quotas always sum to the weight. With weight 5 that
		// remainder is 5 - 6 = -1, which shuts the DD lane, so only three lanes release in the
		// first three waves. The usable quotas still cover at least the weight, so PustiJaje's
		// retry can always finish the wave.
		ukupanBrojElemenataDDuTrenutnomTalasu=tezineTalasa[brojTalasa]-ukupanBrojElemenataLGuTrenutnomTalasu-ukupanBrojElemenataLDuTrenutnomTalasu-ukupanBrojElemenataDGuTrenutnomTalasu;
		
		
		// First release of the wave, with zero eggs counted so far.
		StartCoroutine(PustiJaje(vremePauzeZaTalas[brojTrenutnogTalasa],0));

	}
	
	/// <summary>
	/// Releases one egg and then starts itself again. It picks a lane at random, retries when that
	/// lane's quota is used up, delays an egg whose catch time would clash with another, and moves
	/// to the next wave once the wave total is reached.
	/// </summary>
	public IEnumerator PustiJaje(float vremePauze ,int brojPustenihJajaUTalasu)
	{
		// After the last miss no egg is laid and no wave follows.
		if(krajIgre)
		{
			yield break;
		}
		// Stays 0 unless the clash branch adds dodatniDelayGlobalna.
		float dodatniDelay=0;
		
		int opsegKoeficienta=1000000;
		int randomKoeficient=Random.Range(-opsegKoeficienta,opsegKoeficienta);
		// An integer draw in [-1000000, 1000000) is scaled to a fraction of plus or minus 1/limit.
		// For example, a draw of 500000 in wave 0 gives 0.5/5 = 0.1, so that egg moves at 1.1
		// times normal speed.
		float randomKoeficientF=(float)randomKoeficient/((float)opsegKoeficienta*granicneVrednostiKoeficientaBrzine[brojTrenutnogTalasa]);
		// Below the wave total another egg is released; otherwise the wave is over.
		if(brojPustenihJajaUTalasu<tezineTalasa[brojTrenutnogTalasa])
		{
			
			int odakleDapustiJaje=0;
			//0 lg 1 ld 2 dg 3 dd
			int opsegZaRandom=1000000;
			int opsegZaJaja=opsegZaRandom/4;
			// Four equal quarters of [0, 1000000) give lanes 0 to 3 an equal chance.
			int random=Random.Range(0,opsegZaRandom);
			if(random<opsegZaJaja)//0-opsegZaJaja
			{
				odakleDapustiJaje=0;
				
			}
			else if(random>=opsegZaJaja&&random<2*opsegZaJaja)//opsegZaJaja-2*opsegZaJaja
			{
				odakleDapustiJaje=1;
				
			}
			else if(random>=opsegZaJaja*2&&random<opsegZaJaja*3)//2*opsegZaJaja-3*opsegZaJaja
			{
				odakleDapustiJaje=2;
				
			}
			else//3*opsegZaJaja-opsegZaRandom
			{
				odakleDapustiJaje=3;
			}
			
			
			
			
			//pustam jaje
			
			bool jajePusteno=false;//da li je pusteno jaje
			
			
			if(odakleDapustiJaje==0)
			{
				if(ukupanBrojElemenataLGuTrenutnomTalasu>brojPustenihJajaLG)
				{
					// This egg's speed factor; the same expression sets the speed of both of its
					// animation clips below.
					float potencijalnaBrzinaAnimacijeZapustanje=brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					// Expected catch moment in milliseconds (Ticks/10000): now plus the base catch
					// time divided by this egg's speed factor, e.g. 1750 ms at factor 1.0. It uses
					// wall-clock time, so it keeps advancing while Time.timeScale is 0 during
					// pause.
					long vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(osnovnoVremeHvatanjaJajeta/potencijalnaBrzinaAnimacijeZapustanje);
					
			
					// This call also prunes old entries from listaVremenaHvatanja.
					bool moguce=proveriDaLiJemogucePustitiJaje(vremeHvatanjaPotencijalnogJajeta);
					if(!moguce)
					{
						// When the slot collides, force the slowest allowed speed (coefficient
						// -1/limit, e.g. 1 - 1/5 = 0.8 of normal in wave 0) and add an extra
						// delay, pushing this egg's arrival away from the one it clashed with. The
						// adjusted time is stored but not re-checked.
						randomKoeficientF=-1/granicneVrednostiKoeficientaBrzine[brojTrenutnogTalasa];
						dodatniDelay=dodatniDelayGlobalna;
						vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(dodatniDelay*1000+osnovnoVremeHvatanjaJajeta/(brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja));
					}
					
					// The hen lays first, and the egg appears 0.1 s later plus any clash delay.
					// The wait is in scaled time, so a pause stretches it.
					roditeljKokoskaLG.GetComponent<Animation>().Play("AnimacijaSnosi");
					
					if(GameObject.Find("Zvuci")!=null)
					{
						GameObject.Find("Zvuci").SendMessage("pustiJaje1");
					}
					yield return new WaitForSeconds(0.1f+dodatniDelay);

					((GameObject)redJaja.Peek()).transform.position=pocetnaTackaJajetaLG;
					((GameObject)redJaja.Peek()).SetActive(true);

					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>()["KontraRotacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("KontraRotacija");
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>()["KlasicnaTranslacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>().Play("KlasicnaTranslacija");
					
					
					
					// Records the predicted catch time so that later releases can avoid it.
					listaVremenaHvatanja.Add(vremeHvatanjaPotencijalnogJajeta);
					
					((GameObject)redJaja.Peek()).transform.name="0";
					// Rotates the pool: the egg just used moves from the front of the queue to the
					// back.
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaLG++;
					
					jajePusteno=true;
				}
			}
			else if(odakleDapustiJaje==1)
			{
				if(ukupanBrojElemenataLDuTrenutnomTalasu>brojPustenihJajaLD)
				{
					float potencijalnaBrzinaAnimacijeZapustanje=brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					// Same steps as lane 0, with the LD spawn point, hen and sound.
					long vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(osnovnoVremeHvatanjaJajeta/potencijalnaBrzinaAnimacijeZapustanje);
					
					bool moguce=proveriDaLiJemogucePustitiJaje(vremeHvatanjaPotencijalnogJajeta);
					
					if(!moguce)
					{
						randomKoeficientF=-1/granicneVrednostiKoeficientaBrzine[brojTrenutnogTalasa];
						dodatniDelay=dodatniDelayGlobalna;
						vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(dodatniDelay*1000+osnovnoVremeHvatanjaJajeta/(brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja));
					}
					
					
					roditeljKokoskaLD.GetComponent<Animation>().Play("AnimacijaSnosi");
					
					if(GameObject.Find("Zvuci")!=null)
					{
						GameObject.Find("Zvuci").SendMessage("pustiJaje2");
					}
					yield return new WaitForSeconds(0.1f+dodatniDelay);
					
					
					
					((GameObject)redJaja.Peek()).transform.position=pocetnaTackaJajetaLD;
					((GameObject)redJaja.Peek()).SetActive(true);

					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>()["KontraRotacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("KontraRotacija");
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>()["KlasicnaTranslacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>().Play("KlasicnaTranslacija");
					
					
					
					
					listaVremenaHvatanja.Add(vremeHvatanjaPotencijalnogJajeta);
					((GameObject)redJaja.Peek()).transform.name="1";
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaLD++;
					
					jajePusteno=true;
				}
			}
			else if(odakleDapustiJaje==2)
			{
				if(ukupanBrojElemenataDGuTrenutnomTalasu>brojPustenihJajaDG)
				{

					float potencijalnaBrzinaAnimacijeZapustanje=brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					long vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(osnovnoVremeHvatanjaJajeta/potencijalnaBrzinaAnimacijeZapustanje);
					
			
					bool moguce=proveriDaLiJemogucePustitiJaje(vremeHvatanjaPotencijalnogJajeta);
					
					if(!moguce)
					{
						randomKoeficientF=-1/granicneVrednostiKoeficientaBrzine[brojTrenutnogTalasa];
						dodatniDelay=dodatniDelayGlobalna;
						vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(dodatniDelay*1000+osnovnoVremeHvatanjaJajeta/(brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja));
					}
					
					
					roditeljKokoskaDG.GetComponent<Animation>().Play("AnimacijaSnosi");
					
					if(GameObject.Find("Zvuci")!=null)
					{
						GameObject.Find("Zvuci").SendMessage("pustiJaje3");
					}
					// Lanes 2 and 3 play KlasicnaRotacija and KontraTranslacija on the egg,
					// instead of the KontraRotacija and KlasicnaTranslacija pair used by lanes 0
					// and 1.
					yield return new WaitForSeconds(0.1f+dodatniDelay);
					
					
					((GameObject)redJaja.Peek()).transform.position=pocetnaTackaJajetaDG;
					((GameObject)redJaja.Peek()).SetActive(true);
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>()["KlasicnaRotacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("KlasicnaRotacija");
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>()["KontraTranslacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>().Play("KontraTranslacija");
					
					
					
					
					
					listaVremenaHvatanja.Add(vremeHvatanjaPotencijalnogJajeta);
					((GameObject)redJaja.Peek()).transform.name="2";
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaDG++;
					
					jajePusteno=true;
				}
			}
			else if(odakleDapustiJaje==3)
			{
				if(ukupanBrojElemenataDDuTrenutnomTalasu>brojPustenihJajaDD)
				{
	
					float potencijalnaBrzinaAnimacijeZapustanje=brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					long vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(osnovnoVremeHvatanjaJajeta/potencijalnaBrzinaAnimacijeZapustanje);
					
			
					bool moguce=proveriDaLiJemogucePustitiJaje(vremeHvatanjaPotencijalnogJajeta);
					if(!moguce)
					{
						randomKoeficientF=-1/granicneVrednostiKoeficientaBrzine[brojTrenutnogTalasa];
						dodatniDelay=dodatniDelayGlobalna;
						vremeHvatanjaPotencijalnogJajeta=System.DateTime.Now.Ticks/10000+(int)(dodatniDelay*1000+osnovnoVremeHvatanjaJajeta/(brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja));
					}
					
					
					roditeljKokoskaDD.GetComponent<Animation>().Play("AnimacijaSnosi");
					
					if(GameObject.Find("Zvuci")!=null)
					{
						GameObject.Find("Zvuci").SendMessage("pustiJaje4");
					}
					yield return new WaitForSeconds(0.1f+dodatniDelay);
					
					((GameObject)redJaja.Peek()).transform.position=pocetnaTackaJajetaDD;
					((GameObject)redJaja.Peek()).SetActive(true);
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>()["KlasicnaRotacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("KlasicnaRotacija");
					
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>()["KontraTranslacija"].speed = brzinaAnimacijePustanja+randomKoeficientF*brzinaAnimacijePustanja;
					((GameObject)redJaja.Peek()).transform.GetChild(0).GetComponent<Animation>().Play("KontraTranslacija");
					
					
					
					
	
					listaVremenaHvatanja.Add(vremeHvatanjaPotencijalnogJajeta);
					((GameObject)redJaja.Peek()).transform.name="3";
					
					redJaja.Enqueue(redJaja.Peek());
					redJaja.Dequeue();
					brojPustenihJajaDD++;
					
					jajePusteno=true;
				}
			}
			
			// A released egg counts toward the wave and is followed by the wave's interval. A lane
			// whose quota is full releases nothing, and the lane draw is retried at once with no
			// wait.
			if(jajePusteno)
			{
				brojPustenihJajaUTalasu++;
				
				
				
				yield return new WaitForSeconds(vremePauzeZaTalas[brojTrenutnogTalasa]);
				// The chain is a series of coroutines, each starting the next; the krajIgre check
				// at the top is what ends it.
				StartCoroutine(PustiJaje(vremePauzeZaTalas[brojTrenutnogTalasa],brojPustenihJajaUTalasu));
			
				
				
			}
			else
			{
				StartCoroutine(PustiJaje(0,brojPustenihJajaUTalasu));
			}
		}
		else
		{
			// The wave is finished: advance the index and hand it to generisiTalas, which resets
			// the lane counts and quotas.
			brojTrenutnogTalasa++;
			StartCoroutine("generisiTalas",brojTrenutnogTalasa);
				
		}

	}
	
	

	/// <summary>
	/// Returns the world width and height of the view at the near clip plane, and stores its
	/// bottom, left and right edges.
	/// </summary>
	public Vector2 PreracunajWorldCoords()
	{
		Vector3 bottomLeft 	= cam.ViewportToWorldPoint(new Vector3(0, 0, cam.nearClipPlane));
		Vector3 bottomRight = cam.ViewportToWorldPoint(new Vector3(1, 0, cam.nearClipPlane));
		Vector3 topRight 	= cam.ViewportToWorldPoint(new Vector3(1, 1, cam.nearClipPlane));
		
		float width		= (bottomRight - bottomLeft).magnitude;
		float height	= (topRight - bottomRight).magnitude;
		
		worldPatos=bottomLeft.y;
		levaGranica=bottomLeft.x;
		desnaGranica=bottomRight.x;
		
		return new Vector2(width, height);
	}


	public GameObject HUD;
	
	
	private int brojSkupljenihCoina;
	public TextMesh brojCoinaText;
	public TextMesh finalBrojCoinaText;
	
	public TextMesh scoreBrojText;
	public TextMesh highscoreBrojText;
	
	public GameObject zvuciObjekat;


	private Komunikacija kom;

	/// <summary>
	/// Adds this round's coins to the saved brojKoina total, hides the HUD and the chicks, shows
	/// the game-over board, updates the saved high score and reports the best score to
	/// Komunikacija.
	/// </summary>
	public void GameOver()
	{
		int brojKoinaIzPlayerPrefsa=PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina",brojKoinaIzPlayerPrefsa+brojSkupljenihCoina);
		
		HUD.SetActive(false);
		for(int i=0;i<pilistorci.Count;i++)
		{
			((GameObject)pilistorci[i]).SetActive(false);
		}
		
		
		if(GameObject.Find("Zvuci")!=null)
		{
			GameObject.Find("Zvuci").SendMessage("pustiGameOver");
		}
		tablaGameOver.SetActive(true);
		
		
		// Stored best score. It is raised if this round beat it, so novi ends up as the larger of
		// the two and is what both the label and the report show.
		int novi = PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn", 0);
									
									
										
		if(brojacUhvacenihJaja>novi)
		{
			PlayerPrefs.SetInt("TrenutniHighScoreNoviDizajn",brojacUhvacenihJaja);
			novi = brojacUhvacenihJaja;
			Debug.Log("posalji score za eggs");

		}
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaWolfAndEggs",novi);		
		}
		
		scoreBrojText.text=brojacUhvacenihJaja.ToString();
		highscoreBrojText.text=novi.ToString();

		if(kom!=null)
		{
			kom.LogujFBDogadjajSaParametrom("OsvojioNovcice:CollectEggs ",brojSkupljenihCoina);
		}
			


		// sacekajKraj uses WaitForSeconds, so the sound object is disabled after one scaled
		// second.
		StartCoroutine("sacekajKraj");
		
	}

	IEnumerator sacekajKraj() {
				yield return new WaitForSeconds (1f);
				zvuciObjekat.SetActive (false);
	}
	
	/// <summary>
	/// Hides the object before destroying it, since Destroy takes effect only at the end of the
	/// frame.
	/// </summary>
	public void unistiObjekat(GameObject objekatZaUnistavanje)
	{
		objekatZaUnistavanje.SetActive(false);
		Destroy(objekatZaUnistavanje);
		objekatZaUnistavanje=new GameObject();
		Destroy(objekatZaUnistavanje);
	}
	
	/// <summary>
	/// Handles a missed egg. argumenti[0] is the egg GameObject and argumenti[1] is a boxed float
	/// delay in seconds; the cast requires exactly a float.
	/// </summary>
	public IEnumerator DeaktivirajObjekat(object[] argumenti)
	{
		if(GameObject.Find("Zvuci")!=null)
		{
			GameObject.Find("Zvuci").SendMessage("pustiEggBrake");
		}
		
		bool trebaDaPustiPilistorca=false;
		bool zavrsavaIgru=false;
		// While the rabbit is shown, a miss costs half a point and spawns a chick after the delay.
		if(daLiJeZecAktivan)
		{
			brojacIspustenih+=0.5f;
			trebaDaPustiPilistorca=true;
		}
		else
		{
			brojacIspustenih+=1f;
		}
		
		// The icons update at once, before the delay.
		podesiPenale();
		
		// For example, two misses followed by a full one reach 3, and a rabbit-time half after 2.5
		// also reaches 3. Setting krajIgre here stops the next PustiJaje call and hides every egg
		// under RoditeljJaja.
		if(brojacIspustenih>=brojPropustenihJajaPreKraja)
		{
			//nece vise da se ispustaju jaja, gotova je igra
			
			zavrsavaIgru=true;
			krajIgre=true;
			SetActiveRecursively(RoditeljJaja,false);
		}
		
		yield return new WaitForSeconds((float)argumenti[1]);
		
		// The position is saved before the egg is destroyed so the chick can start there.
		float pozicijaX=((GameObject)argumenti[0]).transform.position.x;
		float pozicijaY=((GameObject)argumenti[0]).transform.position.y;
		float pozicijaZ=((GameObject)argumenti[0]).transform.position.z;
		
		((GameObject)argumenti[0]).SetActive(false);
		Destroy((GameObject)argumenti[0]);
		argumenti[0]=new GameObject();
		Destroy((GameObject)argumenti[0]);
		
		// Only the miss that reached the limit ends the game, so misses still waiting then do not
		// end it again.
		if(zavrsavaIgru)
		{
			GameOver();
		}
		else if(trebaDaPustiPilistorca)
		{	
			// The chick takes the egg's x and y but keeps its own prefab z. A chick on the right
			// half (x > 0) is turned 180 degrees around y.
			GameObject pilistorac=Instantiate(pileAnimacija);
			pilistorci.Add(pilistorac);
			pilistorac.transform.GetChild(0).transform.GetComponent<Animation>()["mrdajL"].speed = brzinaAnimacijePilistorca;
			pilistorac.SetActive(true);
			pilistorac.transform.position=new Vector3(pozicijaX,pozicijaY,pilistorac.transform.position.z);

			bool pozicijaLevo=true;

			if(pilistorac.transform.position.x>0)
				
			{
				pilistorac.transform.eulerAngles=new Vector3(pilistorac.transform.eulerAngles.x,pilistorac.transform.eulerAngles.y+180,pilistorac.transform.eulerAngles.z);
				pozicijaLevo=false;
			}

			if(GameObject.Find("Zvuci")!=null)
			{
				GameObject.Find("Zvuci").SendMessage("pustiPilistoracSound");
			}

			
			
		}
	}

	
	
	
	

	
	/// <summary>
	/// Waits vreme seconds, shows the rabbit for 5 seconds with daLiJeZecAktivan set, then starts
	/// itself again with the same interval. Both waits use scaled time.
	/// </summary>
	public IEnumerator pokreniPaljenjeZeca(float vreme)
	{
		yield return new WaitForSeconds(vreme);
		
		if(GameObject.Find("Zvuci")!=null)
		{
			GameObject.Find("Zvuci").SendMessage("pustiZecZaPojavljivanje");
		}
		
		Zec.SetActive(true);
		daLiJeZecAktivan=true;
		yield return new WaitForSeconds(5f);
		Zec.SetActive(false);
		daLiJeZecAktivan=false;
		
		
		
		StartCoroutine(pokreniPaljenjeZeca(vreme));
		
	}
	
	/// <summary>
	/// Static helper that sets the object and then each of its descendants, depth first.
	/// </summary>
	public static void SetActiveRecursively(GameObject rootObject, bool active)
	{
		rootObject.SetActive(active);
		foreach(Transform childTransform in rootObject.transform)
		{
			SetActiveRecursively(childTransform.gameObject, active);
		}
	}
	
	
	
	
	
	public void IdinaPrvuScenu()
	{
		
	}
	
	
	/// <summary>
	/// Reloads the current scene, which runs Start again and rebuilds all state.
	/// </summary>
	public void Restartuj()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
	/// <summary>
	/// Returns false when the given catch time lands within 1100 ms of any egg already in flight,
	/// so two eggs would arrive too close together to catch both. As a side effect it prunes
	/// entries more than vremeCuvanjaHvatanja (twice the base catch time) away, keeping the list short.
	/// </summary>
	public bool proveriDaLiJemogucePustitiJaje(long vremehvatanja)
	{
		bool moguce=true;
		for(int i=0;i<listaVremenaHvatanja.Count;i++)
		{
			// Distance in milliseconds, in either direction, between the new catch time and a
			// stored one. For example, 1000 ms blocks the release and 4000 ms (more than 3500)
			// removes the entry.
			long razlika=(long)Mathf.Abs(vremehvatanja-(long)listaVremenaHvatanja[i]);
			if(razlika<1100)
			{
				moguce=false;
			}
			
			if(razlika>vremeCuvanjaHvatanja)
			{
				listaVremenaHvatanja.RemoveAt(i);
				// Steps back after a removal so the element that shifted into slot i is still
				// checked.
				i--;
			}
		}
			
		return moguce;
	}
	/// <summary>
	/// Shows only the wolf for the chosen lane. A value outside 0 to 3 hides all four wolves and
	/// matches no egg lane in Update.
	/// </summary>
	public void podesiPozicijuVuka(int pozicija)
	{
		pozicijaVuka=pozicija;
		vukLG.SetActive(false);
		vukLD.SetActive(false);
		vukDG.SetActive(false);
		vukDD.SetActive(false);
		
		switch (pozicijaVuka)
		{
			
			
			case 0:
				vukLG.SetActive(true);
				break;
			case 1:
				vukLD.SetActive(true);
				break;
			case 2:
				vukDG.SetActive(true);
				break;
			case 3:
				vukDD.SetActive(true);
				break;
			
			
				
			
		}
	}
	
	
	/// <summary>
	/// Redraws the miss icons from brojacIspustenih: each whole miss fills one cp slot, and a
	/// trailing half shows the next pp slot (1.5, for example, shows cp0 and pp1). Values 3 and 3.5
	/// show all three cp icons. Exact float comparison works here because the counter only moves in
	/// steps of 0.5, which are exact in binary.
	/// </summary>
	public void podesiPenale()
	{

		pp0.SetActive(false);
		pp1.SetActive(false);
		pp2.SetActive(false);
		
		cp0.SetActive(false);
		cp1.SetActive(false);
		cp2.SetActive(false);
		
		if(brojacIspustenih==0)
		{
		}
		else if(brojacIspustenih==0.5f)
		{
			pp0.SetActive(true);
		}
		else if(brojacIspustenih==1)
		{
			cp0.SetActive(true);
		}
		else if(brojacIspustenih==1.5f)
		{
			cp0.SetActive(true);
			
			pp1.SetActive(true);
		}
		else if(brojacIspustenih==2)
		{
			cp0.SetActive(true);
			
			cp1.SetActive(true);
		}
		else if(brojacIspustenih==2.5f)
		{
			cp0.SetActive(true);
			
			cp1.SetActive(true);
			
			pp2.SetActive(true);
		}
		else if((brojacIspustenih==3f)||(brojacIspustenih==3.5f))
		{
			cp0.SetActive(true);
			
			cp1.SetActive(true);
			
			cp2.SetActive(true);
		}
	}
	
	public void pokreniPilistorca(object[] argumenti)
	{
		if((bool)argumenti[1])
		{
		}
	}

	/// <summary>
	/// Moves the object to x = n, keeping its y and z.
	/// </summary>
	void SetTransformX(GameObject go, float n)
	{
		go.transform.position = new Vector3(n, go.transform.position.y, go.transform.position.z);
	}

	/// <summary>
	/// Plays the ambient hen sound after a random pause of 10 to 25 seconds, then starts itself
	/// again, so it repeats for as long as this component runs coroutines.
	/// </summary>
	public IEnumerator  pustajKokoskuPonekada()
	{
		float pauza=Random.Range(10f,25f);
		yield return new WaitForSeconds(pauza);
		if(GameObject.Find("Zvuci")!=null)
		{
			GameObject.Find("Zvuci").SendMessage("pustiKokosPonekad");
		}
		StartCoroutine("pustajKokoskuPonekada");
	}

	public void podigniLogInDijalogZaGoogleSignIn()
	{
		leader_board_meni.SetActive(true);
	}
	
	
	public AudioSource dugme;
	
	/// <summary>
	/// Plays the click source, hides the HUD and sets Time.timeScale to 0, which halts every
	/// WaitForSeconds in this class until the time scale is restored.
	/// </summary>
	public void podigniPauzu()
	{
		dugme.Play();
		
		HUD.SetActive(false);
		Time.timeScale=0f;
		holderPauza.SetActive(true);
		
		
	}
	
	/// <summary>
	/// Entry point for Komunikacija. It pauses only during play, and only when neither the
	/// leaderboard nor the A/B menu is open.
	/// </summary>
	public void podigniPauzuIzKomunikacije()
	{
		if(!krajIgre)
		{
			if(!leader_board_meni.activeInHierarchy)
			{
				if(!dugme_A_B_meni.activeInHierarchy)
				{
					podigniPauzu();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Name of the button last pressed, so that the release clears the animator of that same object
	/// rather than the one under the pointer.
	/// </summary>
	private string pom=string.Empty;
	private void AnimacijaDugmeta(string arg, int on)
	{
		// on == 0 sets the Animator bool dugmePritisnuto on press; any other value clears it on
		// the stored button.
		if(on==0)
		{
			pom=arg;
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	

}
