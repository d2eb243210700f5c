/*
 * Restores the character's saved look when the scene starts. It reads the glasses, hat, outfit,
 * skin and eye indices from PlayerPrefs. It then shows only the matching object in each accessory
 * array and swaps the skin and eye material textures. The static vectors are shared positions that
 * other code can read; this class does not use them.
 */
using UnityEngine;


public class PozicijeSlonceta : MonoBehaviour {


	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public Material skinMaterijal;
	public Material okoMaterijal;


	private int kojeNaocare;
	private int kojeKape;
	private int kojeOdelo;
	private int kojiSkin;
	private int kojeOko;

	public static Vector3 PozDnevnaSoba = new Vector3(-0.0026f,0.01f,0.2879f);
	public static Vector3 PozKuhinja = new Vector3(-0.005f,0.0345f,0.267f);
	public static Vector3 PozSpavacaSoba = new Vector3(0.0082f,0.0256f,0.3f);
	public static Vector3 PozKupatilo = new Vector3(0.0014f,0f,0.305f);
	public static Vector3 PozKupatiloPiski = new Vector3(0.038f,-0.0073f,0.429f);

	private void Start () {
		// A default of -1 matches no array index, so with nothing saved every glasses, hat and
		// outfit object is hidden. Skin and eye instead fall back to texture 0.
		kojeNaocare = PlayerPrefs.GetInt ("KojeNaocare", -1);
		kojeKape = PlayerPrefs.GetInt ("kojeKape", -1);
		kojeOdelo = PlayerPrefs.GetInt ("kojeOdelo", -1);
		kojiSkin = PlayerPrefs.GetInt ("kojiSkin", 0);
		kojeOko = PlayerPrefs.GetInt ("kojeOko", 0);
		PodesiStajling ();

	}

	private void PodesiStajling(){

		// Each loop activates at most one element, the one whose index equals the saved choice. An
		// index beyond the array end also leaves all of them hidden.
		for (int i = 0; i < naocareObjekti.Length; i++) {
			if(i == kojeNaocare){
				naocareObjekti[i].SetActive(true);
			}else{
				naocareObjekti[i].SetActive(false);
			}
		}
		
		for (int i = 0; i < kapeObjekti.Length; i++) {
			if(i == kojeKape){
				kapeObjekti[i].SetActive(true);
			}else{
				kapeObjekti[i].SetActive(false);
			}
		}
		
		for (int i = 0; i < odelaObjekti.Length; i++) {
			if(i == kojeOdelo){
				odelaObjekti[i].SetActive(true);
			}else{
				odelaObjekti[i].SetActive(false);
			}
		}

		// The index is appended to the Resources path, so kojiSkin 2 loads "Skins/TextureSkin/2".
		// The as-cast gives null if nothing of type Texture2D is found there.
		skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/"+kojiSkin)as Texture2D;
		okoMaterijal.mainTexture = Resources.Load("Skins/OciTeksture/"+kojeOko)as Texture2D;
	}
}
