using UnityEngine;

/// <summary>
/// Start is empty, so this component does nothing when the scene starts.
/// </summary>
public class BiranjeNaocareTutorijal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
