using UnityEngine;

/// <summary>
/// The dress-up room. Only the flag set when a locked style is bought is part of this project.
/// </summary>
public class DressUpSoba : MonoBehaviour {

	public static bool promenioStajling;
}
