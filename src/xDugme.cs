/*
 * Loads scene 2 when a mouse release lands on an object named xDugme.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class xDugme : MonoBehaviour
{
	
    void Start()
    {
	
    }
	
	void Update()
	{
	
	if(Input.GetMouseButtonUp(0))
		{
			
			string rez= RaycastFunct(Input.mousePosition);
			
			if(rez=="xDugme")
			{
				Application.LoadLevel(2);
				
			}
			
		} 
	
	
	
	
	}
	/// <summary>
	/// Returns the name of the first object within 30 units along the camera ray, or an empty
	/// string.
	/// </summary>
	private string RaycastFunct(Vector3 tach) 
	{
		
		
		
		
		    RaycastHit hit;
		    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		    if (Physics.Raycast(ray, out hit, 30.0f))
		    {
		    
		    return hit.transform.name;
		    
		   
		    }
		   else
		   return string.Empty;
		
		
	}	
}
