/*
 * Controls the shot ball. PodesiStranu launches it at an angle, and FixedUpdate moves it in a
 * straight line that bounces off the two side walls. The first other collision reports the hit to
 * KontrolaKugli and returns the ball to its start. Two colours are held at a time:
 * IzaberiBojeLoptica rolls a new one after each shot, and PromeniLopticu swaps which of the pair
 * is loaded, with promena recording the order. PodesiBojuOsnovneZaPucanje applies a colour index
 * (0 to 4, or 5 for the fire ball) to the sprite, the laser materials and the hit code.
 */
using UnityEngine;
using System.Collections;

public class KuglaIspaljivanje : MonoBehaviour {
	public GameObject tutorijalVarena;
	public GameObject zamenaLopticaIcon;
	public GameObject vatraEfekat;
	public GameObject laserPrvi;
	public GameObject laserDrugi;
	public Sprite crvena;
	public Sprite ljubicasta;
	public Sprite narandzasta;
	public Sprite plava;
	
	
	public Sprite zelena;
	public Sprite vatrena;
	public Color[] BojaLasera;
	private int trenutnaBoja;
	/// <summary>
	/// Guards OnCollisionEnter so one flight reports at most one hit. It is re-armed 0.2 s after
	/// the reset and again at each launch.
	/// </summary>
	private bool jednom=true;
	public KontrolaKugli Kontrola;
	private GameObject _bubblesContainer;
	private Vector3 PocetnaPoz;
	private bool kreceSe;
	private bool smerDesno;
	private float speed;
	private float ugao;
	/// <summary>
	/// Horizontal sign multiplier, flipped by wall hits.
	/// </summary>
	private int smer=1;
	/// <summary>
	/// False means bojaZaPucanje1 is loaded and bojaZaPucanje2 waits; true means the reverse.
	/// </summary>
	private bool promena;
	public KontrolaZvukaBubble pustiZvuk;
	private int staraBoja,novaBoja;
	/// <summary>
	/// Holds 0 to 4 for plain colours and 105 for the fire ball. It is passed to UdarioKuglu.
	/// </summary>
	private int konacnaBojaZaSlanje;
	private int bojaZaPucanje1;
	private int bojaZaPucanje2;
	public GameObject zaAnimLoptica1;
	public GameObject zaAnimLoptica2;
	public GameObject zaAnimLopticaSve;
	private bool promeniLopticu=true;
	/// <summary>
	/// Chooses which helper sprite PodesiStranu hides at launch. It is set by the direction the
	/// swap animation played.
	/// </summary>
	private bool gasimPrvu=true;
	

	private void VratiDole()
	{
		// Sorting order 3 undoes the order 2 set at launch.
		gameObject.GetComponent<SpriteRenderer>().sortingOrder=3;
		transform.localScale=new Vector3(0.9f,0.9f,0.9f);
		transform.position=PocetnaPoz;
		IzaberiBojeLoptica();
		smer=1;
		StartCoroutine("cekaj");
		
	}

	private IEnumerator cekaj()
	{
		yield return new WaitForSeconds(0.2f);
		jednom=true;
	}


  
	
	private void OnCollisionEnter(Collision sudar)
	{


		// Wall hits are excluded here, so they only change direction and never end the flight.
		if(jednom && sudar.gameObject.name!= "CubeZidLevo" && sudar.gameObject.name!= "CubeZidDesno" )
		{

			jednom=false;
			kreceSe=false;
			transform.eulerAngles=Vector3.zero;
			// Offset from the struck object's centre. For example, dx 0.4 and dy -0.6 mean this
			// ball is right of and below it.
			float dx = (transform.position.x - sudar.transform.position.x);
	        float dy = (transform.position.y - sudar.transform.position.y);
			Kontrola.UdarioKuglu(sudar.transform,dx,dy,konacnaBojaZaSlanje);
			// Kinematic, so physics stops moving the ball while it waits at the start point.
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			VratiDole();
			promeniLopticu=true;
		
		}
		else if(sudar.gameObject.name== "CubeZidLevo")
		{
			pustiZvuk.PustiZvuk(0);
			// Either way the ball then moves right. With smerDesno the cosine is positive and smer
			// becomes 1; otherwise the cosine is negative and smer becomes -1.
			if(smerDesno)
				smer=1;
			else 
				smer=-1;
		}
		else if(sudar.gameObject.name== "CubeZidDesno")
		{
			pustiZvuk.PustiZvuk(0);
			// Mirror of the left wall: the resulting horizontal motion is leftward in both cases.
			if(smerDesno)
				smer=-1;
			else 
				smer=1;
		}

	}

	private void PodesiPoziciju()
	{
	}

	private void FixedUpdate()
	{
		if(kreceSe)
		{

			// With speed 17 and ugao 60, x moves 17 × cos 60° = 8.5 units per second times smer,
			// and y moves 17 × sin 60° ≈ 14.7. Rotation is zeroed at launch, so these self-space
			// moves are not turned by the ball's own rotation.
			transform.Translate(Vector3.right*smer*speed*Mathf.Cos(Mathf.Deg2Rad*ugao)*Time.deltaTime);
			transform.Translate(Vector3.up*speed*Mathf.Sin(Mathf.Deg2Rad*ugao)*Time.deltaTime);
			
		} 
	}
	private void Start()
	{
		speed=17f;
		PocetnaPoz=transform.position;
		// Range(0,5) yields 0 to 4, so the first ball is never the fire ball. Copying the value
		// into novaBoja makes VratiDole load this colour.
		trenutnaBoja=Random.Range(0,5);
		novaBoja=trenutnaBoja;
		VratiDole();

	}

	/// <summary>
	/// ugaoPucanja is the launch angle in degrees, 0 to 180; 0 to 90 counts as a rightward shot.
	/// Outside that range smerDesno keeps its previous value.
	/// </summary>
	public void PodesiStranu(float ugaoPucanja)
	{
		// Order 2 while flying; VratiDole restores it to 3.
		GetComponent<SpriteRenderer>().sortingOrder=2;
		if(gasimPrvu)
		{
			zaAnimLoptica1.SetActive(false);
		}
		else
		{
			zaAnimLoptica2.SetActive(false);
		}
		transform.position=PocetnaPoz;
		jednom=true;
		if(ugaoPucanja>=0 && ugaoPucanja<=90f)
		{
			smerDesno=true;
		}
		else if(ugaoPucanja>90f && ugaoPucanja<=180f)
		{
			smerDesno=false;
		}
		ugao=ugaoPucanja;
		kreceSe=true;
		transform.eulerAngles=Vector3.zero;
		gameObject.GetComponent<Rigidbody>().isKinematic=false;
	}
	public void PromeniLopticu()
	{
		pustiZvuk.PustiZvuk(5);
		// Example: with the pair (2, 4) and promena false, 4 is loaded, the icon shows 2, and
		// novaBoja becomes 2, so after the shot IzaberiBojeLoptica loads 2. A second call before
		// shooting reverses all of this.
		if(!promena)
		{
			gameObject.GetComponent<SpriteRenderer>().enabled=false;
			AnimacijaZameneLoptica(1);
			promena=true;
			novaBoja=bojaZaPucanje1;
			PodesiBojuOsnovneZaPucanje(bojaZaPucanje2);
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje1];
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().enabled=false;
			AnimacijaZameneLoptica(2);
			promena=false;
			novaBoja=bojaZaPucanje2;
			PodesiBojuOsnovneZaPucanje(bojaZaPucanje1);
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje2];
		}
	}

	private void IzaberiBojeLoptica()
	{
		// The waiting colour becomes the loaded one, and a fresh colour is rolled to wait next.
		staraBoja=novaBoja;
		// Range(0,6) can yield the fire colour 5. That happens only when KontrolaKugli reports
		// more than 6 rows, excluding 9 and 10.
		if(KontrolaKugli.trenutniBrojRedova>6 && (KontrolaKugli.trenutniBrojRedova!=9) && (KontrolaKugli.trenutniBrojRedova!=10))
			trenutnaBoja=Random.Range(0,6);
		else 
			trenutnaBoja=Random.Range(0,5);

		// A repeated colour is bumped by one and wraps past 4 to 0: old 3 becomes 4, old 4 becomes
		// 0, and old 5 becomes 6 and then 0. So two fire balls never come in a row.
		if(staraBoja==trenutnaBoja)
		{
			trenutnaBoja=trenutnaBoja+1;
			if(trenutnaBoja>4)
			{
				trenutnaBoja=0;
			}
		}
		novaBoja=trenutnaBoja;

		// The helper sprites are filled to match the current swap order. In both branches the icon
		// shows the waiting colour.
		if(!promena)
		{
			PodesiBojuOsnovneZaPucanje(staraBoja);
			BojaPrvePomocne(staraBoja);
			BojaDrugePomocne(novaBoja);
			bojaZaPucanje1=staraBoja;
			bojaZaPucanje2=novaBoja;
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje2];

		}
		else 
		{
			PodesiBojuOsnovneZaPucanje(staraBoja);
			BojaPrvePomocne(novaBoja);
			BojaDrugePomocne(staraBoja);
			bojaZaPucanje1=novaBoja;
			bojaZaPucanje2=staraBoja;
			zamenaLopticaIcon.GetComponent<SpriteRenderer>().material.color=BojaLasera[bojaZaPucanje1];
		}
		


	}
	private void AnimacijaZameneLoptica(int kojaZamena)
	{
		zaAnimLoptica1.SetActive(true);
		zaAnimLoptica2.SetActive(true);
		if(kojaZamena ==1)
		{
			// The first swap plays the clip forward and the second plays it backward from its end,
			// so successive swaps run the same clip in opposite directions.
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].speed =1f;
			zaAnimLopticaSve.GetComponent<Animation>().Play("zamenaLoptica");
			gasimPrvu=false;
		}
		else
		{
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].speed =-1f;
			zaAnimLopticaSve.GetComponent<Animation>()["zamenaLoptica"].normalizedTime =1f;
			zaAnimLopticaSve.GetComponent<Animation>().Play("zamenaLoptica");
			gasimPrvu=true;
		}
		
		// Brings back the loaded sprite 0.3 s after PromeniLopticu hid it.
		StartCoroutine("UpaliDefaultKuglu");
	}
	private IEnumerator UpaliDefaultKuglu()
	{
		yield return new WaitForSeconds(0.3f);
		gameObject.GetComponent<SpriteRenderer>().enabled=true;
	}
	/// <summary>
	/// Index 5 maps to the fire sprite. Indices outside 0 to 5 leave the sprite unchanged, and
	/// BojaDrugePomocne follows the same mapping.
	/// </summary>
	private void BojaPrvePomocne(int boja)
	{
		if(boja!=5)
		{
			
			if(boja ==0)
			{
				zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=plava;
			}
			else if(boja ==1)
			{
				zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=zelena;
			}
			else if(boja ==2)
			{
				zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=crvena;
			}
			else if(boja ==3)
			{
				zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=narandzasta;
			}
			else if(boja ==4)
			{
				zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=ljubicasta;
			}
		}
		
		else 
		{
			zaAnimLoptica1.GetComponent<SpriteRenderer>().sprite=vatrena;
		}
	}

	private void BojaDrugePomocne(int boja)
	{
		if(boja!=5)
		{
			
			if(boja ==0)
			{
				zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=plava;
			}
			else if(boja ==1)
			{
				zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=zelena;
			}
			else if(boja ==2)
			{
				zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=crvena;
			}
			else if(boja ==3)
			{
				zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=narandzasta;
			}
			else if(boja ==4)
			{
				zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=ljubicasta;
			}
			
		}
		
		else 
		{
			zaAnimLoptica2.GetComponent<SpriteRenderer>().sprite=vatrena;
		}

	}
	
	private void PodesiBojuOsnovneZaPucanje(int boja)
	{
		if(boja!=5)
		{
			vatraEfekat.SetActive(false);
			SpriteRenderer sprt=GetComponent<SpriteRenderer>();
			if(boja ==0)
			{
				sprt.sprite=plava;
			}
			else if(boja ==1)
			{
				sprt.sprite=zelena;
			}
			else if(boja ==2)
			{
				sprt.sprite=crvena;
			}
			else if(boja ==3)
			{
				sprt.sprite=narandzasta;
			}
			else if(boja ==4)
			{
				sprt.sprite=ljubicasta;
			}
			konacnaBojaZaSlanje=boja;
			// sharedMaterial edits the material asset itself, so every renderer using it takes the
			// new tint.
			laserPrvi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",BojaLasera[boja]);
			laserDrugi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",BojaLasera[boja]);
		}
		else 
		{
			pustiZvuk.PustiZvuk(7);
			StartCoroutine("VatraEfekat");
			trenutnaBoja=5;
			// 105 rather than 5 marks the fire ball in the hit report.
			konacnaBojaZaSlanje=105;
			GetComponent<SpriteRenderer>().sprite=vatrena;
			laserPrvi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",BojaLasera[5]);
			laserDrugi.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",BojaLasera[5]);

			// The fire tutorial is shown once: only the presence of the key is checked, and the
			// key is written before the tutorial appears.
			if(!PlayerPrefs.HasKey("tutVatrena") && !kontrolerEkrana.aktivanTutorijal)
			{
				PlayerPrefs.SetString("tutVatrena","sadsa");
				StartCoroutine("tutorijalVatrena");
			}
			
		}
	}
	
	private IEnumerator tutorijalVatrena()
	{
		yield return new WaitForSeconds(0.2f);
		tutorijalVarena.SetActive(true);
	
	}
	private IEnumerator VatraEfekat()
	{
		yield return new WaitForSeconds(0.3f);
		vatraEfekat.SetActive(true);
	}

	
}
