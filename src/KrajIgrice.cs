using UnityEngine;

/// <summary>
/// Counts the bubble shooter's game overs; the end screen shows an ad on every second one.
/// </summary>
public class KrajIgrice : MonoBehaviour {

	public static int BrojSmrti;
}
