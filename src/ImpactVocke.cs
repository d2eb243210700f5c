/*
 * Handles falling items that touch one of two instances: the one with Majmun set eats them, and
 * the other counts them as missed. Items parented under an object named OkVocke2 are good, and
 * anything else is bad. Eating a bad item or missing eight good ones runs the shared game-over
 * path. That path adds the round's coins to the stored total, updates the stored high score, and
 * reports High to a Komunikacija object if one exists.
 */
using UnityEngine;
using System.Collections;

public class ImpactVocke : MonoBehaviour {

	public bool Majmun=true;

	public AudioSource PojeoZvukNovcic, PojeoZvuk, UmroZvuk;
	public GameObject HUD, Vocke, Kontrola, ZadnjiEkran;
	public Transform OkVockeHolder, PokvareneVockeHolder;

	public static int Score=0;

	private int PromasheneVocke = 0;

	public TextMesh PromashajiText;

	private bool Poginuo;

	public GameObject Otvorena, Zatvorena;

	public TextMesh ScoreText, HighScoreText;

	public static int High;

	/// <summary>
	/// Static like Score: the catcher counts the coins and either instance may end the game and pay them.
	/// </summary>
	private static int brojSkupljenihCoina;

	public TextMesh brojCoina, brojCoinaKraj;

	private Komunikacija kom;

	void Start()
	{
		// Resets the statics on each scene load. Only the non-Majmun instance reads High, and the
		// Majmun instance uses the same value because High is static.
		Score=0;
		brojSkupljenihCoina=0;
		
		if(!Majmun)
		{
			
			if(PlayerPrefs.HasKey("HighScoreVocke"))
		{
			High=PlayerPrefs.GetInt("HighScoreVocke");		
		}
		else High=0;
		
		HighScoreText.text=High+"";
			
			
		}

		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		
		}


	}

	/// <summary>
	/// Shows Otvorena in place of Zatvorena for 0.2 s.
	/// </summary>
	IEnumerator Jedi()
	{
		Zatvorena.SetActive (false);
		Otvorena.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		Otvorena.SetActive (false);
		Zatvorena.SetActive (true);

	}


	void OnTriggerEnter(Collider col)
	{
		Debug.Log ("pogodjen");
	if(Majmun)
		{
			StartCoroutine("Jedi");
			col.gameObject.SetActive(false);
			// The collider must have a parent. The parent's name decides good versus bad before
			// the item is moved out of that group below.
			if (col.transform.parent.name == "OkVocke2") 
			{
				if(col.transform.name=="coinHolder")
				{
					PojeoZvukNovcic.Play ();
				brojSkupljenihCoina++;
				brojCoina.text=brojSkupljenihCoina+"";
					brojCoinaKraj.text=brojSkupljenihCoina+"";

					Debug.Log("dodaj koine");

				}
					else
					{
					PojeoZvuk.Play ();
					
					}
				Debug.Log("majmun pojeo vocku");
				col.transform.parent = OkVockeHolder;
				// Coins count toward Score as well as toward the coin total.
				Score++;

			}
			else
			{
					PojeoPogresnu();
				Debug.Log("majmun pojeo nesto drugo");

				col.transform.parent = PokvareneVockeHolder;

			}

		} 
		else
		{
			
			col.gameObject.SetActive(false);
			if (col.transform.parent.name == "OkVocke2") 
			{
				PromashioVocku();
				Debug.Log("promashio vocku");
				col.transform.parent = OkVockeHolder;
				
			}
			else
			{
				Debug.Log("promashio nesto drugo");
				
				col.transform.parent = PokvareneVockeHolder;

	
		
			}

		}



	}
	


	void PojeoVocku()
	{
		PojeoZvuk.Play ();
	}

	void PojeoPogresnu()
	{
		UmroZvuk.Play ();
		Poginuo = true;
		Kontrola.SetActive (false);
		ZadnjiEkran.SetActive (true);
		Vocke.SetActive (false);
		PromashajiText.text = string.Empty;
		
		Dead ();
	}


	void PromashioVocku()
	{
		PromasheneVocke++;
		// Game over comes on the eighth miss: after seven the text reads 7/8, and on the eighth
		// Poginuo keeps it cleared.
		if(PromasheneVocke>=8)
		{
			Poginuo=true;
			UmroZvuk.Play ();
			Dead();
			Kontrola.SetActive (false);
			ZadnjiEkran.SetActive (true);
			Vocke.SetActive (false);
			PromashajiText.text = string.Empty;
		
		}
		if(!Poginuo)
		{
			
			PromashajiText.text = PromasheneVocke + "/8";
			
		}
		Debug.Log ("Promashene vocke "+PromasheneVocke);
	}


	void Dead()
	{
		// Adds this round's coins to the stored brojKoina total, which reads as 0 when the key is
		// absent.
		int brojKoina = PlayerPrefs.GetInt ("brojKoina");
		PlayerPrefs.SetInt ("brojKoina", brojKoina + brojSkupljenihCoina);

		if (Score > High) 
		{
			PlayerPrefs.SetInt ("HighScoreVocke", Score);

			High=Score;

		}

		


		
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaFoodDrop",High); // foodrop, flappy elly ili predator survival
			
		}



		if(kom!=null)
		{
			kom.LogujFBDogadjajSaParametrom("OsvojioNovcice:FoodDrop",brojSkupljenihCoina);
		}


		HighScoreText.text = High + "";

		ScoreText.text=Score+"";
		HUD.SetActive (false);

	}



}
