/*
 * Localizes a subscription form from the Subscription XML resource named by the saved language. It
 * sets the Thai or regular font pair, copies the text and size of listed nodes into TextMeshes,
 * and puts nodes 1 and 2 into the name and email InputField placeholders. It runs on enable, on
 * the Z key, and whenever xmlParser finishes its own language update and calls
 * PromeniJezikSubscribe.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using ArabicSupport;
using UnityEngine.UI;


public class xmlParserSubscribe : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private TextAsset aset;

	/// <summary>
	/// Each placeholder must carry a Text component, because GetComponent&lt;Text&gt; is used on it
	/// directly.
	/// </summary>
	public InputField nameTXT;
	public InputField emailTXT;

	/// <summary>
	/// Twelve node indices, one per TextMesh, so Tekstovi needs at least twelve entries. Nodes 11
	/// and 10 each feed two of them.
	/// </summary>
	private int[] brojkeZaTekstove = new int[] { 9, 11, 11, 4, 12, 14, 6, 5, 15, 10, 10, 3};

	string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki",
		"Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski",
		"Tajlandski","Poljski","Srpski","Hrvatski" };

	/// <summary>
	/// A Z-key position kept separately from the one in xmlParser. It starts at 0, so the first
	/// press selects index 1, Francuski.
	/// </summary>
	private int brojPom;

	void Update () {
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;

			if(brojPom > ImenaLok.Length -1)
			{
				brojPom =0;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);




			PromeniJezikSubscribe();
		}
	}

	void OnEnable(){
		PromeniJezikSubscribe ();
	}

	public void PromeniJezikSubscribe(){
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + jezik);
		float velicina = 1;
		Vector3 skala = new Vector3(1,1,1);

		aset = (TextAsset)Resources.Load ("Lokalizacija/Subscription/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;

		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		}else if(jezik != "Tajlandski"){
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			{

				Tekstovi [i].text = currNode.ChildNodes [brojkeZaTekstove [i]].InnerText;
				velicina = float.Parse (currNode.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
				skala.x = velicina;
				skala.y = velicina;
				skala.z = velicina;
				Tekstovi [i].transform.localScale = skala;
			}
		}

		// The placeholders read nodes 1 and 2 by fixed position. They are not passed through
		// ArabicFixer, which only rewrites Tekstovi.
		nameTXT.placeholder.GetComponent <Text>().text = currNode.ChildNodes [1].InnerText;
		emailTXT.placeholder.GetComponent <Text>().text = currNode.ChildNodes [2].InnerText;

		if (jezik == "Arapski") {
			SrediArapskiObicni ();
		} 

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

}
