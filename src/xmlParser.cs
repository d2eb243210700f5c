/*
 * Localizes the interface. It reads the saved language name from PlayerPrefs, loads the Interfejs
 * XML resource of that name, and copies the text and size attribute of chosen child nodes into an
 * array of TextMeshes. PromeniJezik runs on enable and after each Z key press. It sets fonts
 * first, then texts and scales, then reshapes Arabic text, and finally tells the
 * xmlParserSubscribe on the same GameObject to relocalize. The public getters reload a resource on
 * every call.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using ArabicSupport;


public class xmlParser : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	/// <summary>
	/// Must hold at least as many entries as brojkeZaTekstove, because each loop indexes both
	/// arrays with the same i.
	/// </summary>
	public TextMesh[] Tekstovi;

	private TextAsset aset;

	/// <summary>
	/// Position in ImenaLok last chosen with the Z key. It starts at 0 whatever language is saved,
	/// so the first press picks index 1.
	/// </summary>
	private int brojPom;

    /// <summary>
    /// Entry i is the child-node index whose text and size go to Tekstovi[i]. A repeated value puts
    /// the same node into several TextMeshes.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 12, 13, 14, 15, 16, 17, 18, 19, 20, 22, 23, 23, 21, 21, 21, 21, 21, 21, 21, 21, 21, 24, 24, 26, 26, 25, 27, 27, 28, 28, 29, 30, 31, 32, 33, 34, 35, 36, 36, 37, 37, 38, 39, 40, 41, 41, 42, 42, 43, 43, 44, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 66, 65, 66, 65, 66, 65, 67, 67, 68, 68, 69, 69, 70, 70, 71, 71, 72, 72, 73, 73, 74, 75, 76, 77, 78, 79, 80, 81, 66, 65, 66, 65, 82, 82, 83, 83, 84, 84, 85, 86, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, 11, 97, 11, 98, 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 21, 113, 114, 115, 116, 82, 82, 84, 84, 138, 133, 134, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 155, 56, 58, 59, 22, 153, 21, 21, 139, 140, 156, 157 };

	/// <summary>
	/// Each name is both the PlayerPrefs value and the resource file name inside each Lokalizacija
	/// folder.
	/// </summary>
	string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki",
		"Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski",
		"Tajlandski","Poljski","Srpski","Hrvatski" };
	void OnEnable(){
		PromeniJezik ();



	}

	void Update () {
		// Z steps through the 18 names and wraps around: from index 17, the next press gives 0,
		// which is Engleski.
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;

			if(brojPom > ImenaLok.Length -1)
			{
				brojPom =0;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);




			PromeniJezik();
		}
	}
	/// <summary>
	/// Logs the inner text of every child of the MiniIgrice resource for the saved language, one
	/// per line.
	/// </summary>
	void StampajTekst () {
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		float velicina = 1;
		Vector3 skala = new Vector3(1,1,1);

		aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;
		string proveraobjekta = string.Empty;
		for (int i = 0; i < currNode.ChildNodes.Count; i++) {

			proveraobjekta += currNode.ChildNodes [i].InnerText+"\n";

		}
		Debug.Log (proveraobjekta);

	}

	public void PromeniJezik(){
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		float velicina = 1;
		Vector3 skala = new Vector3(1,1,1);

		// If no resource matches the name, Resources.Load returns null and the next line throws.
		aset = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;


		// Fonts are swapped before the texts are filled, so the new text renders with the matching
		// font and material.
		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		}else if(jezik != "Tajlandski"){
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			{
				
				Tekstovi [i].text = currNode.ChildNodes [brojkeZaTekstove [i]].InnerText;
				// The first attribute is the size. It is parsed with a dot decimal on any device and
				// used as a uniform scale, so "0.8" gives (0.8, 0.8, 0.8).
				velicina = float.Parse (currNode.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
				skala.x = velicina;
				skala.y = velicina;
				skala.z = velicina;
				Tekstovi [i].transform.localScale = skala;
			}

		}



		// Runs after the loop because it reshapes the text the loop just assigned.
		if (jezik == "Arapski") {
			SrediArapskiObicni ();
		} 

		// Needs an xmlParserSubscribe on this GameObject. Without one, GetComponent returns null
		// and this call throws.
		this.gameObject.GetComponent <xmlParserSubscribe>().PromeniJezikSubscribe ();
	}

	void PromeniFontZaTai(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = taiFont;
		Tekstovi[i].GetComponent <Renderer>().material = taiMaterijal;
		}
	}

	void VartiObicanFont(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent <Renderer>().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);

		}
	}

	/// <summary>
	/// Reparses the ImenaItema resource on each call and returns attribute 0 of child arg as a
	/// float, read with invariant culture.
	/// </summary>
	public float velicinaTeksta(int arg){
		float velicina = 1;

		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");



		aset = (TextAsset)Resources.Load ("Lokalizacija/ImenaItema/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;

		velicina = float.Parse (currNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		return velicina;
	}

	/// <summary>
	/// Reads the same resource as velicinaTeksta but returns the node's text, passed through
	/// ArabicFixer when the language is Arapski.
	/// </summary>
	public string VratiMiTekst(int arg){
		float velicina = 1;
		
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		
		
		
		aset = (TextAsset)Resources.Load ("Lokalizacija/ImenaItema/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;
		
		string tekst = currNode.ChildNodes[arg].InnerText;

		if(jezik == "Arapski"){
			tekst = ArabicFixer.Fix (tekst);
		}

		return tekst;
	}

	/// <summary>
	/// Works like VratiMiTekst but reads the Interfejs resource that PromeniJezik uses.
	/// </summary>
	public string VratiMiTekst2(int arg){
		
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		
		
		
		aset = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;
		
		string tekst = currNode.ChildNodes[arg].InnerText;
		
		if(jezik == "Arapski"){
			tekst = ArabicFixer.Fix (tekst);
		}
		
		return tekst;
	}

}
