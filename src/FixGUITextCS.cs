using UnityEngine;
using ArabicSupport;

public class FixGUITextCS : MonoBehaviour {
	//This script should be attached to text gameobject.
	//It will automatically fix the problem of connecting Arabic letters.
	//It will automatically reverse the text too.
	//It uses reshaping and reversing methods found in ArabicSupport class.
	
	public string text;
	/// <summary>
	/// Controls whether diacritic marks are kept while reshaping.
	/// </summary>
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	// Use this for initialization
	void Start () { 
		// Converts once at Start; needs a GUIText on the same object or GetComponent returns null.
		gameObject.GetComponent<GUIText>().text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
