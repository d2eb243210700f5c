/*
 * Does the same job as KontrolaEkrana3D for the 2D layer. PromeniSobu leaves only the sobe2D entry
 * at that index active, and UgasiSve deactivates them all.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour {

	public GameObject[] sobe2D;

	void UgasiSveSobe()
	{
		for( int n =0; n < sobe2D.Length; n++ )
		{
			
				sobe2D[n].SetActive(false);
			
		}
	}

	void UkljuciSobu(int soba)
	{
		for( int n =0; n < sobe2D.Length; n++ )
		{
			if( soba == n )
			{
				sobe2D[n].SetActive(true);
			}
			else
			{
				sobe2D[n].SetActive(false);
			}
		}
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
	}

}
