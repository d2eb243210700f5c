/*
 * Plays sounds from Zvuci by index. PustiZvuk silences everything first unless the index is in a
 * fixed set, then plays the clip. For indices 26, 42, 52, 45 and 53 it also schedules a follow-up
 * through DrugiZvuk. That follow-up plays whatever index drugiZvuk holds when its delay ends, so a
 * later call can change which sound an earlier pending follow-up plays.
 */
using UnityEngine;
using System.Collections;

public class ZvuciSve : MonoBehaviour {
	
	public AudioSource[] Zvuci;
	
	private int drugiZvuk;
	
	public void PustiZvuk(int zvuk){
	
		// Indices listed here play over whatever is already sounding; any other index stops all
		// sources first.
		if(zvuk != 17 && zvuk != 8 && zvuk != 3 && zvuk!= 56 && zvuk!= 47 && zvuk!= 33 && zvuk!= 70 && zvuk!= 53 && zvuk!= 62 && zvuk != 22 && zvuk != 35){
			ZaustaviZvuk();
		}
		if(zvuk == 26){
			float duzinaUni = Zvuci[26].GetComponent<AudioSource>().clip.length;
			StartCoroutine("DrugiZvuk", duzinaUni);
			drugiZvuk = 50;
			Zvuci[26].Play ();
		}else if(zvuk == 42){
			float duzinaUni = Zvuci[42].GetComponent<AudioSource>().clip.length;
			// The follow-up delay is the clip length, plus 1.5 s for 42 and 1 s for 52 and 45.
			// Example: a 2 s clip at 42 starts sound 49 after 3.5 s.
			StartCoroutine("DrugiZvuk", duzinaUni+1.5f);
			drugiZvuk = 49;
			Zvuci[42].Play ();
		}else if(zvuk == 52){
			float duzinaUni = Zvuci[52].GetComponent<AudioSource>().clip.length;
			StartCoroutine("DrugiZvuk", duzinaUni+1);
			drugiZvuk = 57;
			Zvuci[52].Play ();	
		}else if(zvuk == 45){
			float duzinaUni = Zvuci[45].GetComponent<AudioSource>().clip.length;
			StartCoroutine("DrugiZvuk", duzinaUni+1);
			drugiZvuk = 69;
			Zvuci[45].Play ();
		}else if(zvuk == 53){
			float duzinaUni = Zvuci[53].GetComponent<AudioSource>().clip.length;		
			// For 53, follow-up 70 is scheduled at a fixed 4.65 s, and only when the loaded level
			// is not 10. A 53 that is already playing is not restarted.
			if(Application.loadedLevel != 10){
				StartCoroutine("DrugiZvuk", 4.65f);
			}
			drugiZvuk = 70;
			if(!Zvuci[53].isPlaying){
				Zvuci[zvuk].Play ();
			}
		}else{

			if(!Zvuci[zvuk].isPlaying){
				Zvuci[zvuk].Play ();
			}
		}
	}
	
	public void PustiLoop(int zvuk){
		if(!Zvuci[zvuk].isPlaying){
			Zvuci[zvuk].Play ();
		}
	}
	
	public void ZaustaviLoop(int zvuk){
		Zvuci[zvuk].Stop();
	}
	
	public void ZaustaviZvuk(){
		for(int i=0;i<Zvuci.Length;i++){
			Zvuci[i].Stop();
		}
	}
	
	IEnumerator DrugiZvuk(float time){
		yield return new WaitForSeconds(time);
		Zvuci[drugiZvuk].Play();
	}
	
	/// <summary>
	/// Stopping by name cancels every pending DrugiZvuk follow-up that this component started.
	/// </summary>
	public void PrekiniDrugiZvukZaMazenje(){
		StopCoroutine("DrugiZvuk");
	}
}
