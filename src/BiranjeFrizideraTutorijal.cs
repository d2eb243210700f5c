/*
 * Hides every child, then shows only the child at the index saved under SelektovanFriziderKuhinja.
 */
using UnityEngine;

public class BiranjeFrizideraTutorijal : MonoBehaviour {

	// Use this for initialization
	void Start ()
    { 
        for (int n = 0; n < transform.childCount; n++)
        {
            transform.GetChild(n).gameObject.SetActive(false);
        }
        
        transform.GetChild(PlayerPrefs.GetInt("SelektovanFriziderKuhinja")).gameObject.SetActive(true);
  
		
	}
	
	
}
