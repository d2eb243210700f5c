/*
 * Runs the in-game newsletter signup form. OnEnable resets the name and email fields and, after a
 * short delay, puts the form in its resting position. Update turns HUD taps into button clicks,
 * raises the form while a field has focus and lowers it after focus is lost. A tap on SendDugme
 * checks both fields locally. When both pass, SubscribujWWW posts them, and on success it grants
 * coins and hands control to kontrolaProtoka. The fields and the loader are locked during a
 * request and unlocked on error, disable or resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//Mala klasa koja se koristi za omogucavanje subscribe skroz u igrici.
public class EmailSubscription : MonoBehaviour {
	public InputField nameField;
	public InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit when the pointer was pressed. A release counts as a click only if it
	/// hits an object with the same name, and Update also checks this value to keep the form
	/// raised.
	/// </summary>
	string rez2dKamera;
	public ZvuciSve kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Komunikacija kom;
	
	EventSystem system;
	
	Vector3 startPanelPos;
	
	private TouchScreenKeyboard keyboard;
	/// <summary>
	/// Stops EndEditName and EndEditEmail from passing focus back and forth. Only the first
	/// end-edit after the form settles moves focus to the other field.
	/// </summary>
	bool prebacio = false;
	public Transform panel;
	public GameObject introTekst;
	public Transform forma;
	/// <summary>
	/// True while the form is raised for typing, so the raise and lower steps in Update each run
	/// once per focus change.
	/// </summary>
	bool podesiPozicijuForme=false;
	public GameObject loader;
	/// <summary>
	/// Set when validation fails. The error marker then stays up until the user changes that
	/// field's length.
	/// </summary>
	bool proveriErrorIme = false;
	bool proveriErrorEmail = false;
	/// <summary>
	/// Field lengths recorded at the failed send. Update compares the current lengths against
	/// these.
	/// </summary>
	int duzinaName=0;
	int duzinaEmail=0;	

	string name=string.Empty;
	string email=string.Empty;
	string pom=string.Empty;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Finds Komunikacija fresh on each enable, so analytics and toast calls are skipped if that
	/// object is absent.
	/// </summary>
	void OnEnable(){
        loader.SetActive(false);
		this.nameField.enabled = true;
		this.emailField.enabled = true;
		if(GameObject.Find("Komunikacija") != null) kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();
		
		name = string.Empty;
		email = string.Empty;
		errorName.SetActive(false);
		duzinaName = 0;
		errorEmail.SetActive(false);
		duzinaEmail = 0;
		// Started by name, with a 0.05 s delay before moving the form and panel.
		StartCoroutine("PodesiNaPocetku");
		if(kom!=null) kom.LogujFlurryDogadjaj ("Subrscribe: EkranOtvoren");
	}
	IEnumerator PodesiNaPocetku() {
		yield return new WaitForSeconds(0.05f);
        forma.position = new Vector3(100f,-1.58f,0f);
        panel.position = new Vector3(100f,0f,90f);
        introTekst.SetActive(true);
		prebacio = false;
	}
	void OnDisable(){
        loader.SetActive(false);
		this.nameField.enabled = true;
		this.emailField.enabled = true;
		prebacio = false;
		// Cancels a pending lower, so the form is not moved while the screen is inactive.
		StopCoroutine("sacekajMalo");
		if(keyboard!=null && keyboard.active) UgasiTastaturu();
	}
	
	public void UgasiTastaturu(){
		keyboard.active = false;
	}
	
	public void EndEditName(){
		if(!prebacio){
			this.emailField.Select ();
			this.emailField.ActivateInputField ();
			prebacio = true;
		}
	}
	
	public void EndEditEmail(){
		if(!prebacio){
			this.nameField.Select ();
			this.nameField.ActivateInputField ();
			prebacio = true;
		}
	}
	// Update is called once per frame
	void Update () {
		// Back/Escape either sends SkloniChartboost to Komunikacija or switches to the coin shop,
		// depending on the static flag.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost ){
				if(GameObject.Find("Komunikacija") != null) GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
			}else{
                kontrolaProtoka.UpaliShopZaCoins();
			}			
		}
		if(Input.GetMouseButtonDown (0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0)){
			// The release is raycast again, and only a release over the same named object counts
			// as a click. The button animation is released either way.
			string pom1 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pom1){						
				KlikNa2DObjekat(pom1);					
			}
			AnimacijaDugmeta(rez2dKamera,1);		
		}
		
		// Hides a shown error once the user edits a rejected field. For example, name "123" is
		// rejected with duzinaName = 3. Typing "123a" gives length 4, so the error is hidden.
		// Clearing the field to length 0 does not hide it.
		if(nameField.text.Length==0) {}
		else if(nameField.text.Length!=duzinaName && proveriErrorIme){
			nameField.placeholder.enabled = false;
			proveriErrorIme = false;
			errorName.SetActive(false);
			duzinaName = 0;
		}
		if(emailField.text.Length==0) {}
		else if(emailField.text.Length!=duzinaEmail && proveriErrorEmail){
			emailField.placeholder.enabled = false;
			proveriErrorEmail = false;
			errorEmail.SetActive(false);
			duzinaEmail = 0;
		}
		// While either field has focus, the form is lifted and the intro text is hidden. Any
		// pending lower is cancelled so it cannot drop the form mid-typing.
		if(nameField.isFocused ||emailField.isFocused ){
			if(!podesiPozicijuForme){
				podesiPozicijuForme = true;
                introTekst.SetActive(false);
                forma.position = new Vector3(100f,2.9f,0f);
                panel.position = new Vector3(panel.position.x,4.5f,panel.position.z);
				StopCoroutine("sacekajMalo");
			}
		}else{
			// Focus loss caused by pressing Send or close does not lower the form, so those clicks
			// are handled with the form still up. Placeholders come back only for empty fields.
			if(rez2dKamera!="SendDugme" && rez2dKamera!="xDugmeSubscribe" && !nameField.isFocused && !emailField.isFocused&&podesiPozicijuForme){
				Debug.Log("Nije u fokusu name polje " + nameField.text.Length);
				Debug.Log("Nije u fokusu email polje " + emailField.text.Length);
				if(nameField.text.Length==0) nameField.placeholder.enabled = true;
				if(emailField.text.Length==0) emailField.placeholder.enabled = true;
				StartCoroutine("sacekajMalo");
				podesiPozicijuForme = false;
			}
		}
	}
	/// <summary>
	/// Lowers the form after 0.5 s to the same positions PodesiNaPocetku uses, and re-arms the
	/// one-time focus switch.
	/// </summary>
	IEnumerator sacekajMalo() {
		yield return new WaitForSeconds(0.5f);
        forma.position = new Vector3(100f,-1.58f,0f);
        panel.position = new Vector3(100f,0f,90f);
        introTekst.SetActive(true);
		prebacio = false;
	}
	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeSubscribe" ){//closing
			kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliShopZaCoins();
		}else if(imeObjekta == "NameDugme"){
		}else if(imeObjekta == "EmailDugme"){
		}else if(imeObjekta == "SendDugme"){
			// Without a network the fields are not checked at all, and only a toast is shown.
			if(Komunikacija.ImaNet){
				bool Good=false;
				bool GoodEmail = false;
				
				name = nameField.text.ToString();
				email = emailField.text.ToString();
				
				// A name passes unless every character is a digit. Empty counts as all digits, so
				// an empty name is rejected.
				if(!IsAllNumbers(name)) {Debug.Log ("************* Dobro je IME *********");Good = true;errorName.SetActive(false);}
				else {Debug.Log ("************* NIJE Dobro IME *********");proveriErrorIme = true;duzinaName = nameField.text.Length;Good = false;errorName.SetActive(true);}
					
				// The email must pass both the regex check and the split-based check.
				if(IsValidEmail(email) && VerifyEmailAddress(email)) {GoodEmail = true;
					errorEmail.SetActive(false);
					Debug.Log ("************* Dobar je Email *********");}
				else {proveriErrorEmail = true;duzinaEmail = emailField.text.Length;GoodEmail = false;
					errorEmail.SetActive(true);
					Debug.Log ("************* NIJE DOBAR Email *********");}
				
				if(GoodEmail && Good){
					errorName.SetActive(false);
					errorEmail.SetActive(false);
					loader.SetActive(true);
					// The fields stay disabled until SubscribujWWW ends or the app resumes.
					nameField.enabled=false;
					emailField.enabled=false;
					duzinaName = 0;
					duzinaEmail = 0;
					proveriErrorIme = false;
					proveriErrorEmail = false;
					StartCoroutine(SubscribujWWW());
				}
			}else if(kom!=null) kom.Toastuj ("nemanet");
		}		
	}      
	 IEnumerator SubscribujWWW() {
		WWWForm form = new WWWForm();		
		form.headers["Method"] = "POST";
        form.headers["Accept"] = "application/json";
		// Picks the mailing list from the stored language. A missing preference counts as
		// "Engleski", and any unlisted value gets the default list.
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		string kojaLista = string.Empty; 
		
		if(jezik == "Arapski") kojaLista = "LIST_ID_ARABIC";
		else if(jezik == "Engleski") kojaLista = "LIST_ID_ENGLISH";
		else if(jezik == "Francuski") kojaLista = "LIST_ID_FRENCH";
		else if(jezik == "Portugalski") kojaLista = "LIST_ID_PORTUGUESE";
		else if(jezik == "Ruski") kojaLista = "LIST_ID_RUSSIAN";
		else if(jezik == "Spanski") kojaLista = "LIST_ID_SPANISH";
		else if(jezik == "Srpski") kojaLista = "LIST_ID_SERBIAN";
		else if(jezik == "Turski") kojaLista = "LIST_ID_TURKISH";
		else if(jezik == "Vijetnamski") kojaLista = "LIST_ID_VIETNAMESE";
		else kojaLista = "LIST_ID_DEFAULT";
		
		form.AddField ("name",name);
		form.AddField ("email", email);
		form.AddField ("Igrica","MyTalkingElly");
		form.AddField ("list", kojaLista);
		
		Dictionary<string,string> headers = form.headers;
		WWW w = new WWW("http://newsletter.example/subscribe", form.data,headers);
		
        yield return w;
        // On failure only the lock is lifted. The entered text stays, so the user can send again.
        if (w.error != null){
			if(kom!=null) kom.LogujFlurryDogadjaj ("Subrscribe: SubrscribeGreska");
			print ("NIJE Uspeno Subscribovao");
			loader.SetActive(false);
			this.nameField.enabled = true;
			this.emailField.enabled = true;
        }else{
			// On success the form must not be lowered, and prebacio = true keeps the end-edit
			// handlers from refocusing a field.
			StopCoroutine("sacekajMalo");
			prebacio = true;
			print (" Uspeno Subscribovao");
			
            // A successful subscription adds 200 to the balance CoinsKontroler shows and saves.
            CoinsKontroler.brojKoina += 200;
			
			if(GameObject.Find("CoinsKontroler") != null) GameObject.Find ("CoinsKontroler").SendMessage("OsveziBrojKoina");
			if(kom!=null) kom.LogujFlurryDogadjaj ("Subrscribe: SubrscribeUspesan");
			kontrolaProtoka.UpaliShopZaCoins();
            kontrolaProtoka.UpaliSubscribeDijalog();
		}
	}
	//helper functions
	bool IsNumber(string str) {
		// Returns true as soon as any character is a digit, not only when all are. Empty or null
		// gives false.
		if (string.IsNullOrEmpty(str)) return false;
	
		for (int i = 0; i < str.Length; i++) {
			if(Char.IsNumber(str[i])) return true;
		}
		return false;
	}
	/// <summary>
	/// Counts digit characters and returns true when all characters are digits. Null or empty also
	/// returns true. For example, "12a" gives brojac 2 against length 3, so it returns false.
	/// </summary>
	bool IsAllNumbers(string str) {
		int brojac = 0;
		if (string.IsNullOrEmpty(str))
		{
			Debug.Log ("Nul");
			return true;
        }
		for (int i = 0; i < str.Length; i++) {
			if(Char.IsNumber(str[i])) brojac++;
		}
		if(brojac == str.Length) return true;
		else return false;
	}
	
	/// <summary>
	/// Set by DomainMapper during the Regex.Replace call, then read right after it, so it is reset
	/// at the start of each check.
	/// </summary>
	bool invalid = false;
	public bool IsValidEmail(string strIn){
	  invalid = false;
	  if (string.IsNullOrEmpty(strIn))
		return false;
	
	  // Use IdnMapping class to convert Unicode domain names.
	  strIn=Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper);
	  if (invalid)
		return false;
	
	  // Return true if strIn is in valid e-mail format.
	  return Regex.IsMatch(strIn,
		   @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
		   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
		   RegexOptions.IgnoreCase);
	}
	private string DomainMapper(Match match)
	{
	  // IdnMapping class with default property values.
	  IdnMapping idn = new IdnMapping();
	
	  // Group 1 is the "@" and group 2 is everything after it, so the returned string rebuilds "@"
	  // plus the converted domain.
	  string domainName = match.Groups[2].Value;
	  try {
		domainName = idn.GetAscii(domainName);
	  }
	  catch (ArgumentException){
		invalid = true;
	  }
	  return match.Groups[1].Value + domainName;
	}
	
	bool VerifyEmailAddress(string address)
	 {
		// verify the part before the @ sign
		string[] part = address.Split(new Char[] {'@'});
		// The local part must be non-empty and must not be digits only.
		if (part[0].Length < 1 ||  IsAllNumbers(part[0])) return false;
				
		if (part.Length == 2)
		  {
			// part 2 must contain at least one .
			string[] part2 = part[1].Split(new Char[] {'.'});
			if (part2.Length >= 2)
			  {
				
				// last part of part2 (the TLD) must not be empty
				if (part2[part2.Length - 1].Length == 0 || part2[0].Length < 1 || part2[1].Length < 1 || IsNumber(part2[1])) return false;
				
				return true;  // all parts pass
			  }
			return false;
		  }
		return false;
	 }
	
	 void OnApplicationPause(bool arg) {
		// On resume (arg false) the loader is hidden and the fields are re-enabled.
		if(!arg){
			loader.SetActive(false);
            this.nameField.enabled = true;
            this.emailField.enabled = true;
		}
	 }
	void AnimacijaDugmeta(string arg,int on)
	{
		// A press stores the object name in pom, and the release clears the pressed flag on that
		// same stored object, even if the pointer has moved away.
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Casts up to 30 units and returns the hit object's name. A miss returns an empty string,
		// which matches no button.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit,30)){
			return hit.transform.name;		
		}else{
			return string.Empty;
		}
	}		
}
