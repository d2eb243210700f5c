/*
 * Keeps at most one dialog from dijaloziSvi visible at a time.
 */
using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour {

	public GameObject[] dijaloziSvi;
	public static bool upaljenDijalog = false;

	/// <summary>
	/// Sends UgasiSlushanje first if KontrolaAnimacijaAvatara exists. An index outside the array
	/// hides every dialog.
	/// </summary>
	public void PrikaziDijalog(int dijalog){

		if(GameObject.Find("KontrolaAnimacijaAvatara") != null)
		{
			GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("UgasiSlushanje");
		}

		for( int n =0; n < dijaloziSvi.Length; n++ )
		{

			if( n == dijalog )
			{
				dijaloziSvi[n].SetActive(true);
			}
			else
			{
				dijaloziSvi[n].SetActive(false);
			}
		}
	}

	public void UgasiDijaloge()
	{
		for( int n =0; n < dijaloziSvi.Length; n++ )
		{
			dijaloziSvi[n].SetActive(false);
		}
	}
}
