/*
 * Keeps at most one full-screen panel active. UkljuciEkran activates the given index and
 * deactivates the rest, so an index out of range hides them all.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour {

	public GameObject[] ekraniFullScreen;
	
	public void UkljuciEkran(int ekran){

		for( int n =0; n < ekraniFullScreen.Length; n++ )
		{
			if( n == ekran )
			{
				ekraniFullScreen[n].SetActive(true);
			}
			else
			{
				ekraniFullScreen[n].SetActive(false);
			}
		}

	}

	public void UgasiSveEkrane()
	{
		for( int n =0; n < ekraniFullScreen.Length; n++ )
		{
			ekraniFullScreen[n].SetActive(false);
		}

	}
}
