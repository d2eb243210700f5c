using System.Xml;
using UnityEngine;

using UnityEngine.SceneManagement;

public class XMLMini : MonoBehaviour
{
	public TextMesh[] Tekstovi; // slotovi za text unutar jezika
	
	public Font ObicanFont;
	
	public Material ObicanFontMaterijal;

    public Font taiFont;
	
	public Material taiMaterijal;


    private TextAsset aset;

    /// <summary>
    /// Child node indexes in the language XML, in the same order as Tekstovi; Tekstovi needs at
    /// least 6 elements.
    /// </summary>
    private int[] brojkeZaTekstove=new int[]{0,1,2,3,14,53};




    void Start()
    {
	PodesiJezik();
    }
	
	void PodesiJezik()
	{
		
	// Uses the file Resources/Lokalizacija/MiniIgrice/<language>; if it is missing, aset is null
	// and loading fails.
	string jezik =	PlayerPrefs.GetString("jezik","Engleski");
	
	aset= (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
	
	 XmlDocument xdoc = new XmlDocument();
	 // No external entities or DTDs are resolved while parsing.
	 xdoc.XmlResolver = null;
		
	xdoc.LoadXml(aset.ToString());
	
	XmlNode rootNode = xdoc.FirstChild;
	
	
	if(jezik=="Tajlandski")
	{
		
		PromeniFontZaTai();
		
	}
	else
	if(jezik!="Tajlandski")
	{
		VartiObicanFont();
		
	}
	
	float velicina=1f;
    Vector3 skala=new Vector3(1,1,1);

    for (int i = 0; i < brojkeZaTekstove.Length; i++)
    { // menjam celu hrpu tekstova... da ostane svima isti prolazak..
	
				Tekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
                // The first attribute of each node is its text scale, with a dot as the decimal
                // point on any device.
                velicina=float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                skala.x=velicina;
                skala.y=velicina;
                skala.z=velicina;
                Tekstovi[i].transform.localScale=skala;
         	
	}
	
	// Arabic is reshaped after the texts are set, since the fixer works on the final strings.
	if(jezik=="Arapski")
	{
		SrediArapskiObicni();
	}
	
	
	
	
	}
	
	
	
	void PromeniFontZaTai()
	{
	
	for (int i = 0; i < brojkeZaTekstove.Length; i++)
    { // menjam celu hrpu tekstova... da ostane svima isti prolazak..
	
				Tekstovi[i].font=taiFont;
				
				Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
				
					
		}
		
		
	}
	
	void VartiObicanFont()
	{
	
	for (int i = 0; i < brojkeZaTekstove.Length; i++)
    { // menjam celu hrpu tekstova... da ostane svima isti prolazak..
	
				Tekstovi[i].font=ObicanFont;
				
				Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
				
					
		}
		
		
		
		
	}
	
	
	void SrediArapskiObicni()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
    { // menjam celu hrpu tekstova... da ostane svima isti prolazak..
	
				Tekstovi[i].text=ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
				
				
					
		}
		
		
		
		
	}
	
	
	
	
	
}
