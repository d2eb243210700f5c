using UnityEngine;

public class skriptaKokoska : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Receives a message by name; its body is empty.
	/// </summary>
	public void RazmrdajKokosh()
	{
	}
}
