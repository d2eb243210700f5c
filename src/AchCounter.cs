/*
 * Keeps five event counters that persist across sessions. Start loads each counter from
 * PlayerPrefs, and every PovecajX call writes it back. Each PovecajX adds one, logs the new value
 * and saves it under its own key. When that counter reaches 50, it sends OtkljucajAch to the
 * GooglePlay object with a fixed index from 0 to 4, in method order.
 */
using UnityEngine;

public class AchCounter : MonoBehaviour {



////////////// BROJACI **********

	int brojWatchOut;
	int brojJump ;
	int brojSpikes;
	int brojFlappy ;
	int brojFood;

	// Use this for initialization
	void Start () {


		// A missing key starts at 0. Start must run before any PovecajX call, or a save of 1 would
		// overwrite the stored total.
		brojWatchOut = PlayerPrefs.GetInt("brojWatchOut", 0);
		brojJump = PlayerPrefs.GetInt("brojJump", 0);
		brojSpikes = PlayerPrefs.GetInt("brojSpikes", 0);
		brojFlappy = PlayerPrefs.GetInt("brojFlappy", 0);
		brojFood = PlayerPrefs.GetInt("brojFood", 0);
		
	}
	
	public void PovecajWatchOut(){
		brojWatchOut ++;
		
		Debug.Log ("brojPaljenjaxo " + brojWatchOut);
		PlayerPrefs.SetInt("brojWatchOut", brojWatchOut);
		
		// The test is equality, not >=, so the message goes out once: only on the call that moves
		// 49 to 50.
		if(brojWatchOut == 50)
		{	
			int kojiAch = 0;
			GameObject.Find("GooglePlay").SendMessage("OtkljucajAch", kojiAch);
			
		}

	}
	
	public void PovecajJump(){
		brojJump ++;
		
		Debug.Log ("brojPaljenjajump " + brojJump);
		PlayerPrefs.SetInt("brojJump", brojJump);
		
		if(brojJump == 50)
		{	
			int kojiAch = 1;
			GameObject.Find("GooglePlay").SendMessage("OtkljucajAch", kojiAch);
		}
	}
	
	public void PovecajSpikes(){
		brojSpikes ++;
		
		Debug.Log ("brojPaljenjaspikes " + brojSpikes);
		PlayerPrefs.SetInt("brojSpikes", brojSpikes);
		
		if(brojSpikes == 50)
		{	
			int kojiAch = 2;
			GameObject.Find("GooglePlay").SendMessage("OtkljucajAch", kojiAch);
		}

	}
	
	public void PovecajFlappy(){
		brojFlappy ++;
		
		Debug.Log ("brojPaljenjaflappy " + brojFlappy);
		PlayerPrefs.SetInt("brojFlappy", brojFlappy);
		
		if(brojFlappy == 50)
		{	
			int kojiAch = 3;
			GameObject.Find("GooglePlay").SendMessage("OtkljucajAch", kojiAch);
		}
	}
	
	public void PovecajFood(){
		brojFood ++;
		
		Debug.Log ("brojPaljenjafood " + brojFood);
		PlayerPrefs.SetInt("brojFood", brojFood);
		
		if(brojFood == 50)
		{	
			int kojiAch = 4;
			GameObject.Find("GooglePlay").SendMessage("OtkljucajAch", kojiAch);
		}

	}
}
