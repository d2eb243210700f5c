/*
 * Switches the 3D scene to one room. After PromeniSobu, only the sobe3D entry at the given index
 * is active, and the parent sve3D is switched back on. UgasiSve hides everything.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour {


	public GameObject sve3D;
	public GameObject[] sobe3D;
	public GameObject TriDModel;
	public GameObject Prskanjeekrana1;
	public GameObject Prskanjeekrana2;
	public GameObject Prskanjeekrana3;
	bool gasenModel;

	void UkljuciSobu(int soba)
	{
		for( int n =0; n < sobe3D.Length; n++ )
		{
			if( soba == n )
			{
				sobe3D[n].SetActive(true);
			}
			else
			{
				sobe3D[n].SetActive(false);
			}
		}
	}

	void UgasiSveSobe()
	{
		for( int n =0; n < sobe3D.Length; n++ )
		{
			
				sobe3D[n].SetActive(false);
			
		}
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
		sve3D.SetActive(true);

		// Indices 4 to 7 hide the 3D model and the three Prskanjeekrana objects. Any other index
		// shows the model again: for example, 8 shows it and 5 hides it.
		if(soba >= 4 && soba <= 7)
		{
			TriDModel.SetActive(false);
			Prskanjeekrana1.SetActive(false);
			Prskanjeekrana2.SetActive(false);
			Prskanjeekrana3.SetActive(false);
			gasenModel = true;
		}
		else
		{
			TriDModel.SetActive(true);
			if(gasenModel && EnergyKontroler.spavaTrenutno == false)
			{
				gasenModel = false;
			}
		}
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
