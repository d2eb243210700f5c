/*
 * Plays the Zvuci entry at the given index, and an out-of-range index throws.
 */
using UnityEngine;

public class ZvuciMaster : MonoBehaviour {

	public 	AudioSource[] Zvuci;

	void Start () {
	
	}
	
	public void PustiZvuk(int zvuk)
	{
		Debug.Log("pushtazvuk"+ zvuk+" a volume je : "+Zvuci[zvuk].volume);
		Zvuci[zvuk].Play ();	
		
	}
}
