using UnityEngine;
using ArabicSupport;

public class SetArabicTextExample : MonoBehaviour {
	//This example demonstrates the use of ArabicFixer.Fix method to set text to a GUIText element
	
	public string text;
	
	// Use this for initialization
	void Start () {
			// Shows the raw string and the fixed one side by side, with diacritics and digit
			// conversion both off.
			gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix(text, false, false);
		}
	
	// Update is called once per frame
	void Update () {
	}
}
