using UnityEngine;

/// <summary>
/// Holds named message receivers taking one string argument each.
/// </summary>
public class testSkriptaZaEventNewDesign : MonoBehaviour {
	
	private object[] argumenti;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void  PCB(string argument)
	{
	
		
	}
	public void  DCB(string argument)
	{
	
	}
	
	public void  TCB(string argument)
	{
		
			
		
	}
	public void  CCB(string argument)
	{
	
	}
	
	
}
