/*
 * Notifies the linked KamcordKontrola every time this button object becomes enabled.
 */
using UnityEngine;

public class RecordCamkordDugme : MonoBehaviour {


	public KamcordKontrola kamcord;

	void OnEnable () {
		kamcord.UpaliloSeDugme ();
	}
}
