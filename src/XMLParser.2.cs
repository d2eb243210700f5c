/*
 * Localizes a fixed set of TextMesh labels from an XML resource named after the JezikIzSistemaJe
 * preference, which is stored as Engleski on first run. OnEnable records each label's base scale
 * once and copies the language into the static jezik. It then calls PromeniJezik. That method
 * loads Lokalizacija/ plus the name, fills each label from a chosen root child node, and scales
 * the label by the number in that node's first attribute.
 */
using UnityEngine;
using System.Xml;

public class XMLParser : MonoBehaviour {

	public static string jezik = "Engleski";
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private string nazivXML;
	/// <summary>
	/// Maps label index to root child index, for example Tekstovi[1] takes child 3; Tekstovi needs
	/// at least six entries.
	/// </summary>
	private int[] brojkeZaTekstove = new int[]{0,3,2,4,6,5};

	private float[] velicineX;
	private float[] velicineY;
	private float[] velicineZ;

	// Use this for initialization
	void OnEnable () {
		string imejezika = "Engleski";
		// Base scales are read once, before PromeniJezik first multiplies them.
		if (velicineX == null) ZapamtiOsnovneSkale();
		if (!PlayerPrefs.HasKey ("JezikIzSistemaJe")) {
			PlayerPrefs.SetString ("JezikIzSistemaJe", imejezika);
		} else {
			imejezika = PlayerPrefs.GetString ("JezikIzSistemaJe");
		}
		jezik = imejezika;
		PromeniJezik ();
		
	}
	
	private void SetujJezik(string imejezika)
	{
		PlayerPrefs.SetString("JezikIzSistemaJe", imejezika);
		PromeniJezik();
	}
	
	private void ZapamtiOsnovneSkale(){
		velicineX = new float[brojkeZaTekstove.Length];
		velicineY = new float[brojkeZaTekstove.Length];
		velicineZ = new float[brojkeZaTekstove.Length];
		for(int i = 0; i < brojkeZaTekstove.Length; i++){
			velicineX[i] = Tekstovi[i].transform.localScale.x;
			velicineY[i] = Tekstovi[i].transform.localScale.y;
			velicineZ[i] = Tekstovi[i].transform.localScale.z;
		}
	}
	
	public void PromeniJezik(){
		
		nazivXML = PlayerPrefs.GetString ("JezikIzSistemaJe");
		
		float skalaTemp = 1.0f;
		
		
		Vector3 novaSkala = new Vector3(1.0f,1.0f,1.0f);
		aset = (TextAsset)Resources.Load ("Lokalizacija/" + nazivXML);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(aset.ToString());
		XmlNode rootNode = xmlDoc.FirstChild;
		
		for(int i = 0; i < brojkeZaTekstove.Length; i++){
			Tekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// Child 0's text is also saved as the signin preference.
			if(brojkeZaTekstove[i] == 0){
				PlayerPrefs.SetString("signin",rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText);
			}else if(brojkeZaTekstove[i] == 1){
				PlayerPrefs.SetString("signout",rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText);
			}

			// Parsed with the invariant culture so a decimal point reads the same on every device;
			// base scale 0.2 with an attribute of 1.5 gives 0.3.
			skalaTemp = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			
			novaSkala.x = velicineX[i] * skalaTemp;
			novaSkala.y = velicineY[i] * skalaTemp;
			novaSkala.z = velicineZ[i] * skalaTemp;
			
			Tekstovi[i].transform.localScale = novaSkala;
			
		}
		
	}
}
