/*
 * Plays, loops and stops entries of the Zvuci array by index. Slot 11 starts on Start and is the
 * slot that the pause and resume calls target.
 */
using UnityEngine;

public class KontrolaZvukaBubble : MonoBehaviour {
	
	public AudioSource[] Zvuci;
	
	
	public void PustiZvuk(int zvuk)
	{

		if(!Zvuci[zvuk].isPlaying)
			Zvuci[zvuk].Play();
	}
	public void PustiLoop(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)
			Zvuci[zvuk].Play();
	}
	public void ZaustaviLoop(int zvuk)
	{
		Zvuci[zvuk].Stop();
	}
	public void ZaustaviZvuk()
	{
		for(int i=0;i<Zvuci.Length; i++)
		{
			// Slot 11 is left running while every other slot stops.
			if(i!=11)
				Zvuci[i].Stop();
		}

	}

	void Start () {
		PustiPozadinskuMuziku();
	
	}
	public void PauzirajPozadinsku()
	{
		Zvuci[11].Pause();
	}
	public void PustiPozadinskuMuziku()
	{
		Zvuci[11].Play();
	}
}
