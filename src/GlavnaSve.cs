/*
 * UkljuciEkran leaves exactly one entry of Ekrani active, picked by an index passed as a string.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour {

  public GameObject[] Ekrani;

	// Use this for initialization
	void Start () {
    Ekrani[1].SetActive(true);
	}
	
  public void UkljuciEkran(string pom){

    // Non-numeric text throws here, and an out-of-range number hides every screen.
    int broj = int.Parse(pom);
    for (int i = 0; i < Ekrani.Length; i++){
      if(i==broj){
        Ekrani[i].SetActive(true);
      }
      else{
        Ekrani[i].SetActive(false);
      }
    }

  }

}
