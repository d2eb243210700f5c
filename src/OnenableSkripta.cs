/*
 * Sets the shared tutorial flag whenever this object is enabled, which blocks pausing in
 * kontrolerEkrana.
 */
using UnityEngine;

public class OnenableSkripta : MonoBehaviour {

    private void OnEnable()
    {
	    kontrolerEkrana.aktivanTutorijal=true;
	}
}
