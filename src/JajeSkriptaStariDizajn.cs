/*
 * Watches one falling object each frame. Once its first child drops below a height threshold
 * chosen on enable, it breaks the object once. It tells OrtografskaKamera to turn off the entry
 * whose index is parsed from this object's name. Unless krajIgre is set, it asks for the broken
 * version to be shown, then it deactivates itself.
 */
using UnityEngine;

public class JajeSkriptaStariDizajn : MonoBehaviour {

	private int logBrojac;
	
	
	private bool pukloJaje;
	private float indikatorNaCekanju;
	
	private Vector2 yGraniceZaLomljenjeJaja;
	private float granicnaVisina;
	
	private float visinaJajeta;
	private float visinaPolomjenogJajeta;
	
	/**
	 * Ovaj array se koristi za prosledjivanje podataka
	 * za prikaz razbijenog jajeta
	 * */
	object[] argumenti;

	private float patos;

	
	void OnEnable () {
		pukloJaje = false;
		yGraniceZaLomljenjeJaja = GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().yGraniceZaLomljenjeJaja;
		
		visinaJajeta = gameObject.transform.localScale.y ;
		// Objects named 0 and 2 use the x component as their threshold, and every other name uses
		// the y component.
		if(transform.name == "0" || transform.name == "2"){
			granicnaVisina = yGraniceZaLomljenjeJaja.x;
		}else{
			granicnaVisina = yGraniceZaLomljenjeJaja.y;
		}
		
		
	}

	void Start () {
	}
	
	void Update () {

		if(transform.GetChild(0).transform.position.y < granicnaVisina && !pukloJaje){
			pukloJaje = true;
			prikaziRazbijenoJajeIDeaktivirajPrefab();
		}
		
		
		logBrojac++;
	
	}


	public void prikaziRazbijenoJajeIDeaktivirajPrefab(){
		// int.Parse throws if the name is not an integer, so each object's name must be its
		// numeric index.
		GameObject.Find("OrtografskaKamera").SendMessage("ugasiZadnjeJajeIzNizaDiskretnih",int.Parse(gameObject.transform.name));
		if(!GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre){
			argumenti = new object[2];
			argumenti[0] = 0.5f;
			argumenti[1] = gameObject.transform.name;
			GameObject.Find("OrtografskaKamera").SendMessage("PrikaziRazbijenoJaje",argumenti);
		}
		gameObject.SetActive(false);

	}
	
}
