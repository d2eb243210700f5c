/*
 * Reward screen for the end of the tutorial. Each time it is enabled, it hides three objects, adds
 * 100 coins to the saved "brojKoina" count and plays sound 4 after 0.2 s. It accepts a click only
 * after 4 s. A click plays sound 0, logs the tutorial-end event once and activates lodaer.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour {

	bool mozeKlik;
	public GameObject spavacaSoba;
	public GameObject zajednickoZaSobe;
	public GameObject skipDugme;

	public GameObject lodaer;




	Komunikacija kom;
	public ZvuciSve kojiZvuk;
	// Use this for initialization
	void OnEnable(){
		spavacaSoba.SetActive (false);
		zajednickoZaSobe.SetActive (false);
		skipDugme.SetActive (false);
		
		// This runs on every enable, so a saved 50 becomes 150, and each later enable adds another
		// 100.
		int brojKoinaPom=PlayerPrefs.GetInt ("brojKoina");
		int noviBrojkoina=brojKoinaPom+100;
		PlayerPrefs.SetInt ("brojKoina", noviBrojkoina);
		if (kom == null && GameObject.Find ("Komunikacija") != null)
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		StartCoroutine ("PustiZvuk");
		mozeKlik = false;
		Invoke ("OmoguciKlik", 4);
	}

	IEnumerator PustiZvuk(){
		yield return new WaitForSeconds (.2f);
		kojiZvuk.PustiZvuk (4);

	}

	void OmoguciKlik(){
		Debug.Log ("sad moze");
		mozeKlik=true;
	}
		
	


	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)&&mozeKlik) {
			kojiZvuk.PustiZvuk(0);
			// The "tutkorak11" key limits the analytics events to the first click ever, while
			// lodaer is activated on every click.
			if(!PlayerPrefs.HasKey("tutkorak11")){
				PlayerPrefs.SetString("tutkorak11","aa");	
				if(kom !=null)
					kom.LogujFBDogadjaj("Tutorijal:Korak11KrajTutorijala");	
				if(kom !=null)
					kom.LogujFlurryDogadjaj("Tutorijal:Korak11KrajTutorijala");					
			}
			lodaer.SetActive(true);
		
			
		}
	}

}
