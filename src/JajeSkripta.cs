/*
 * Turns a falling egg into a broken egg once its first child drops near the floor. Start reads the
 * floor level from GlavnaSkripta on OrtografskaKamera, Update catches the crossing once and stores
 * the child's position, and prikaziRazbijenoJajeIDeaktivirajPrefab spawns the broken egg there,
 * asks the camera object to deactivate it later, and hides this egg.
 */
using UnityEngine;

public class JajeSkripta : MonoBehaviour {
	int logBrojac; 
	bool pukloJaje;
	float patos;
	float visinaJajeta;
	float visinaPolomjenogJajeta;
	private object[] argumenti;
	float x;
	float y;
	float z;
	// Use this for initialization

	void OnEnable() {
		// Reset on each enable so a re-enabled egg can break again.
		pukloJaje = false;
	}
	void Start () {
		patos = GameObject.Find ("OrtografskaKamera").GetComponent<GlavnaSkripta> ().worldPatos;
		visinaJajeta = gameObject.transform.localScale.y;
	}
	
	void Update () {
		// The threshold is floor plus fifteen times the egg's vertical scale (floor 0, scale 2
		// gives y below 30); the flag allows one break per activation.
		if (transform.GetChild (0).transform.position.y < patos+visinaJajeta*15 && !pukloJaje) {
			pukloJaje = true;
			x = transform.GetChild (0).transform.position.x;
			y = transform.GetChild (0).transform.position.y; 
			z = transform.GetChild (0).transform.position.z;
			prikaziRazbijenoJajeIDeaktivirajPrefab();

		}
		logBrojac++;
	}


	public void prikaziRazbijenoJajeIDeaktivirajPrefab()
	{
		if(!GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre)
		{

			GameObject razbijenoJaje;
			if(!GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().daLiJeZecAktivan)
			{
				 razbijenoJaje =Instantiate( Resources.Load("PrefabsWolf/SlomljenoJajePrefab")) as GameObject;
		
			}
			else
			{
				razbijenoJaje =Instantiate( Resources.Load("PrefabsWolf/SlomljenoJaje_pola_pileta")) as GameObject;
			
			}
			visinaPolomjenogJajeta=razbijenoJaje.transform.localScale.y;
			// Moves the spawn point down by half the broken egg's scale, then up by 10: scale 40
			// turns y 100 into 90.
			y-=(visinaPolomjenogJajeta/2)-10f;
			razbijenoJaje.transform.position =new Vector3(x,y,z);

			razbijenoJaje.SetActive(true);
			float delay=0.5f;
			// SendMessage carries one argument, so the object and its 0.5 second delay travel
			// together in an array.
			argumenti = new object[2]; 
			argumenti[0]=razbijenoJaje;
			argumenti[1]=delay;
			GameObject.Find("OrtografskaKamera").SendMessage("DeaktivirajObjekat",argumenti);
			 

		}
		
		// Runs whether or not the game has ended, so the egg is hidden either way.
		gameObject.SetActive(false);

	}





}
