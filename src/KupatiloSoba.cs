using UnityEngine;

public class KupatiloSoba : MonoBehaviour {

	/// <summary>
	/// Set while the pet pees, so that resuming the app does not restart its idle animation.
	/// </summary>
	public static bool pisaTrenutnoZbogOnResume;
}
