using UnityEngine;

/// <summary>
/// Both methods have empty bodies, so this component has no effect.
/// </summary>
public class podesiKameruZaEveryPlay : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	void OnPreRender() {
	}
}
