using UnityEngine;

using UnityEngine.SceneManagement;

public class IzaSvegaPoz : MonoBehaviour
{
	void Start () 
	{
		
		
		// Moves this renderer to the "IzaSvega" sorting layer, which must exist in the project
		// settings.
		GetComponent<Renderer>().sortingLayerName="IzaSvega";
		
		
	
	
	}
	
	
}
