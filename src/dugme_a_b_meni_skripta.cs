/*
 * Confirmation dialog that pauses time on Start and on each enable, raises its label's sorting
 * order, and shrinks itself in scene 0 when the old-design script asks. The check button loads the
 * scene index stored under pustiponovo (default 0), while the x button or Escape resumes at time
 * scale 1.
 */
using UnityEngine;

public class dugme_a_b_meni_skripta : MonoBehaviour {
	public GameObject checkButton;
	public GameObject xButton;
	public Camera cam;
	public TextMesh tekst_labela;




	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
		// Sorting order 15 draws the label above renderers with a lower order.
		tekst_labela.transform.GetComponent<Renderer>().sortingOrder=15;
		if(Application.loadedLevel==0&&GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane)
		{
			
			// Scales x and y to 89% and sets z to 0.01.
			gameObject.transform.localScale=new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),(float)0.01);
			
		}
	}
	void OnEnable()
	{
		Time.timeScale = 0;
	}
	// Update is called once per frame
	void Update () {
		
		
		
		
		if(Input.GetKey(KeyCode.Escape))
		{
			
			
			Resume();
			
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit objekat;
			Ray touchRay=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(touchRay,out objekat ))
			{
				if(objekat.transform==checkButton.transform)
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
 
					// Loads the saved scene index, so with no saved value scene 0 loads.
					Application.LoadLevel(PlayerPrefs.GetInt("pustiponovo",0));
					gameObject.SetActive(false);
					
				}
				else if(objekat.transform==xButton.transform)
				{
					Resume();
					
				}
				
				
			}
		}
		
		
	}
	
	public void Resume()
	{
		// Time is restored before the click sound is requested.
		Time.timeScale =1;
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		gameObject.SetActive(false);
	}
	
	
	
	public void Restartuj()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
		// Reloads the current scene index.
		Application.LoadLevel(Application.loadedLevel);
	}
}
