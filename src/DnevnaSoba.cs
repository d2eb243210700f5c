using UnityEngine;

public class DnevnaSoba : MonoBehaviour {

	/// <summary>
	/// True while the finger stays on the pet; EnergyKontroler raises fun while it is set.
	/// </summary>
	public static bool mazisGa;

	public void PrekiniMazenjeZbogLevelUp()
	{
		mazisGa = false;
	}
}
