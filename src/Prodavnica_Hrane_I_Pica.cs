/*
 * Runs a food and drink shop with nine category screens. OnEnable loads the owned item counts,
 * level and coins from PlayerPrefs and fills in the price and percent labels. A tap on an
 * unlocked, affordable item raises that item's saved count, deducts its price and flies a copy of
 * its picture along a quadratic Bezier curve into a basket slot. While the item flies, a blocking
 * collider stops further clicks. Basket slots fill three rows of five in a shuffled order, and the
 * order restarts after 15 purchases. Forward and backward arrows cycle through the categories,
 * wrapping around at either end.
 */
using UnityEngine;
using System;

public class Prodavnica_Hrane_I_Pica : MonoBehaviour {
	/// <summary>
	/// Shuffled slot order for the bottom, middle and top basket rows. Each row's order is
	/// reshuffled when the counter reaches that row's first slot (0, 5 or 10).
	/// </summary>
	private int[] niz_indekasa_krajnjih_pozicija_za_randomizaciju_1 = new int[5]{0,1,2,3,4};
	private int[] niz_indekasa_krajnjih_pozicija_za_randomizaciju_2 = new int[5]{0,1,2,3,4};
	private int[] niz_indekasa_krajnjih_pozicija_za_randomizaciju_3 = new int[5]{0,1,2,3,4};
	/// <summary>
	/// Owned counts for categories 0 to 7, stored back to back in one array. Dodaj_item computes
	/// each category's start offset.
	/// </summary>
	private int[] namirnice = new int[94];
	/// <summary>
	/// Owned counts for category 8, which is saved under a separate key.
	/// </summary>
	private int[] napitci = new int[7];
	private string[] naslovi_kategorija = new string[9]{"TECNOSTI","POVRCE","SUSHI","VOCE","OBROK","MESO","FAST FOOD","SLATKISI","NAPICI"};
	private float zPozicija = -12.9f;
	/// <summary>
	/// Flight speed multiplier. Items from lower shelves get a larger value, so they cover the
	/// distance in less time.
	/// </summary>
	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

    public Transform[] kategorije_transform;
    public Transform dugme_forward;
    public Transform dugme_backward;
    public Transform dugme_exit;
    public GameObject[] niz_ekrana;
    public GameObject Ekran_Grad;
    public Prodavnica_Kategorija[] kategorije_;
    public GameObject Korpa_dugmici_tabla;

    int indeks_aktivne_kategorije;
    int trenutni_nivo;
    int broj_novcica;
    public Transform[] donji_niz_krajnjih_pozicija;
    public Transform[] srednji_niz_krajnjih_pozicija;
    public Transform[] gornji_niz_krajnjih_pozicija;
    public GameObject kolajder_koji_brani_klikove;
    public GameObject _MenadzerPodataka;
    public Transform temp_transform_koji_skace;
    /// <summary>
    /// Number of purchases since the basket was last emptied. It picks the row and the slot, and it
    /// wraps to 0 after 15.
    /// </summary>
    int brojac_elemenata;
    public Transform krajnja_pozicija;
    bool skace;
    float BezierTime;
    float ControllX, ControllY, CurveX, CurveY, StartX, StartY, EndX, EndY;
    Vector3 Pocetna;
    float zoffset;

    public Transform Pozadina_title_groceries;
    public TextMesh text_naslov_kategorije;
    public Transform TopInterfejs;
    Transform pritisnuti_transform;
    [System.Serializable]
    public class Prodavnica_Kategorija{
        public string ime_kategorije;
        public Prodavnica_Item[] itemi;
    }
    [System.Serializable]
    public class Prodavnica_Item{
        public string ime_itema;
        public int nivo_na_kome_se_otkljucava;
        public Transform item;
        public int cena;
        public int procenat;
        public TextMesh text_cena;
        public TextMesh text_procenat;
        public Transform original_slicice;
    }

    public void Selektovana_kategorija(int indeks){
        indeks_aktivne_kategorije = indeks;
    }
    void OnEnable(){
        // Loads arrays of length 94 and 7, which must be at least as long as the category item
        // totals used by Dodaj_item and Dodaj_napitak.
        namirnice = PlayerPrefsX.GetIntArray("namirnice",0,94);
        napitci = PlayerPrefsX.GetIntArray("napici",0,7);
        Isprazni_korpu();
        trenutni_nivo = PlayerPrefs.GetInt("nivo",0);
        broj_novcica = PlayerPrefs.GetInt("broj_novcica",1000);

        Iskljuci_Sve_Ekrane();
        // Value 1 shows the city screen. Value 2 opens category 8 directly and hides the city
        // screen if it is active. Any other value leaves every category screen off.
        if(PlayerPrefs.GetInt("grad_ukljucen_start",1)==1){
            Ekran_Grad.SetActive(true);
        }else if(PlayerPrefs.GetInt("grad_ukljucen_start",1)==2){
            if(Ekran_Grad.activeInHierarchy){print("Ekran Grad je aktivan -> a ne bi trebalo ");Ekran_Grad.SetActive(false);}
            indeks_aktivne_kategorije = 8;
            niz_ekrana[indeks_aktivne_kategorije].SetActive(true);
            text_naslov_kategorije.text = naslovi_kategorija[indeks_aktivne_kategorije];
        }
        Korpa_dugmici_tabla.SetActive(true);

        // Labels are rewritten from the inspector values on each enable. The percent label gets a
        // trailing "%".
        for (int i = 0; i < kategorije_.Length; i++){
            for (int j = 0; j < kategorije_[i].itemi.Length; j++)
            {
                kategorije_[i].itemi[j].text_cena.text = kategorije_[i].itemi[j].cena.ToString();
                kategorije_[i].itemi[j].text_procenat.text = kategorije_[i].itemi[j].procenat.ToString() + "%";
            }
        }
    }
    void Isprazni_korpu(){
        brojac_elemenata = 0;        
    }
    void OnDisable(){

    }
    bool Proveri_nivo(int indeks_elementa_u_kategoriji){
        // Checks against the active category, so it must be called with an index into that
        // category's items.
        if(kategorije_[indeks_aktivne_kategorije].itemi[indeks_elementa_u_kategoriji].nivo_na_kome_se_otkljucava <= trenutni_nivo){
            return true;
        }else{
            return false;
        }
    }
    bool Proveri_novcice(int indeks_elementa_u_kategoriji){
        if(kategorije_[indeks_aktivne_kategorije].itemi[indeks_elementa_u_kategoriji].cena <= broj_novcica){
            return true;
        }else{
            return false;
        }
    }
    void Zabrani_klikove(){
        kolajder_koji_brani_klikove.SetActive(true);
    }
    void Dozvoli_Klikove(){
        kolajder_koji_brani_klikove.SetActive(false);
    }
    void Dodaj_item(int indeks_itema){
        int pocetak_kategorije=0;
        // The offset is the sum of the item counts of all earlier categories. For example, with 10
        // and 12 items in categories 0 and 1, item 3 of category 2 goes to namirnice[25].
        if(indeks_aktivne_kategorije==0)    pocetak_kategorije= 0;
        else if(indeks_aktivne_kategorije==1)   pocetak_kategorije= kategorije_[0].itemi.Length;
        else if(indeks_aktivne_kategorije==2)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length;
        else if(indeks_aktivne_kategorije==3)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length + kategorije_[2].itemi.Length;
        else if(indeks_aktivne_kategorije==4)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length + kategorije_[2].itemi.Length + kategorije_[3].itemi.Length;
        else if(indeks_aktivne_kategorije==5)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length + kategorije_[2].itemi.Length + kategorije_[3].itemi.Length + kategorije_[4].itemi.Length;
        else if(indeks_aktivne_kategorije==6)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length + kategorije_[2].itemi.Length + kategorije_[3].itemi.Length + kategorije_[4].itemi.Length + kategorije_[5].itemi.Length;
        else if(indeks_aktivne_kategorije==7)   pocetak_kategorije= kategorije_[0].itemi.Length + kategorije_[1].itemi.Length + kategorije_[2].itemi.Length + kategorije_[3].itemi.Length + kategorije_[4].itemi.Length + kategorije_[5].itemi.Length + kategorije_[6].itemi.Length;
        namirnice[pocetak_kategorije + indeks_itema]++;
        PlayerPrefsX.SetIntArray("namirnice",namirnice);
    }
     void Dodaj_napitak(int indeks_napitka){
        napitci[indeks_napitka]++;
        PlayerPrefsX.SetIntArray("napici",napitci);
    }
    void Oduzmi_novcice(int indeks_itema){
        // No lower bound is applied here. Update only calls this after Proveri_novcice has passed.
        broj_novcica -= kategorije_[indeks_aktivne_kategorije].itemi[indeks_itema].cena;        
        PlayerPrefs.SetInt("broj_novcica",broj_novcica);
        _MenadzerPodataka.SendMessage("Osvezi_broj_novcica");
    }
    void Skokni_u_korpu(int indeks_itema){
        temp_transform_koji_skace.transform.position = kategorije_[indeks_aktivne_kategorije].itemi[indeks_itema].original_slicice.transform.position;
        // The copied picture becomes the hopper's first child. Update reparents it to the target
        // slot on landing.
        Instantiate(kategorije_[indeks_aktivne_kategorije].itemi[indeks_itema].original_slicice.gameObject).transform.parent = temp_transform_koji_skace;
        // Lower start heights give faster flights. For example, y = -2 gives 2, so BezierTime
        // reaches 1 in about 0.5 s instead of 1 s at factor 1.
        if(temp_transform_koji_skace.transform.position.y < -1f)
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        else if(temp_transform_koji_skace.transform.position.y < .5f)
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        else if(temp_transform_koji_skace.transform.position.y < 2f)
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.3f;
        else
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

        if(brojac_elemenata==0) niz_indekasa_krajnjih_pozicija_za_randomizaciju_1 = ArrayTools.Shuffle(niz_indekasa_krajnjih_pozicija_za_randomizaciju_1);
        else if(brojac_elemenata==5)    niz_indekasa_krajnjih_pozicija_za_randomizaciju_2 = ArrayTools.Shuffle(niz_indekasa_krajnjih_pozicija_za_randomizaciju_2);
        else if(brojac_elemenata==10)   niz_indekasa_krajnjih_pozicija_za_randomizaciju_3 = ArrayTools.Shuffle(niz_indekasa_krajnjih_pozicija_za_randomizaciju_3);

        // For example, counter 7 uses the middle row at shuffled position 2.
        if(brojac_elemenata < 5)
            krajnja_pozicija = donji_niz_krajnjih_pozicija[niz_indekasa_krajnjih_pozicija_za_randomizaciju_1[brojac_elemenata]].transform;
        else if(brojac_elemenata < 10)
            krajnja_pozicija = srednji_niz_krajnjih_pozicija[niz_indekasa_krajnjih_pozicija_za_randomizaciju_2[brojac_elemenata-5]].transform;
        else if(brojac_elemenata < 15)
            krajnja_pozicija = gornji_niz_krajnjih_pozicija[niz_indekasa_krajnjih_pozicija_za_randomizaciju_3[brojac_elemenata-10]].transform;
    }
    void Setuj_Bezijera(){
        BezierTime = 0;
        
        StartX = temp_transform_koji_skace.transform.position.x;
		StartY = temp_transform_koji_skace.transform.position.y;
		EndX = krajnja_pozicija.transform.position.x;
		EndY = krajnja_pozicija.transform.position.y;
		
		// The control point lies between 1/1.7 and 1/1.3 of the way from the start toward the end
		// on x, and rises past the start on y away from the end. For example, start (0,2) and end
		// (3,-2) give roughly (2, 4.67), so the item arcs up before dropping.
		ControllX = StartX + (StartX - EndX) / UnityEngine.Random.Range(-1.3f,-1.7f);
		ControllY = StartY + (StartY - EndY) / 1.5f;
    }
    void Sledeca_Kategorija(int pom){
        indeks_aktivne_kategorije += pom;
        // Wraps in both directions. With 9 categories, going back from 0 gives 8 and going forward
        // from 8 gives 0.
        if(indeks_aktivne_kategorije < 0)   indeks_aktivne_kategorije = kategorije_.Length -1;
        else if(indeks_aktivne_kategorije > kategorije_.Length -1)  indeks_aktivne_kategorije = 0;
        Ukljuci_Kategoriju();
    }
    public void Ukljuci_Kategoriju(){
        Iskljuci_Sve_Ekrane();
        niz_ekrana[indeks_aktivne_kategorije].SetActive(true);
        text_naslov_kategorije.text = naslovi_kategorija[indeks_aktivne_kategorije];
    }
    void Iskljuci_Sve_Ekrane(){
        for (int i = 0; i < niz_ekrana.Length; i++){
            niz_ekrana[i].SetActive(false);
        }
    }
    void Izlaz(){
        Iskljuci_Sve_Ekrane();
        gameObject.SetActive(false);
    }
	void Update () {
        // The A key resets the slot counter so the basket fills from the first slot again.
        if(Input.GetKeyUp(KeyCode.A)) Isprazni_korpu();

        if(Input.GetMouseButtonDown(0)){
			// Press and release are matched against the same transform, so a drag that ends
			// elsewhere does nothing, nor does a release after a press on nothing pressable.
			pritisnuti_transform = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit)) { 
                // Only items of the active category are tested. If the same transform matches more
                // than one, the last match wins.
                for (int i = 0; i < kategorije_[indeks_aktivne_kategorije].itemi.Length; i++){
                    if(hit.transform == kategorije_[indeks_aktivne_kategorije].itemi[i].item){
                        pritisnuti_transform = kategorije_[indeks_aktivne_kategorije].itemi[i].item;
                    } 
                }
                if(hit.transform == dugme_forward) pritisnuti_transform = dugme_forward;
                if(hit.transform == dugme_backward) pritisnuti_transform = dugme_backward;
                if(hit.transform == dugme_exit) pritisnuti_transform = dugme_exit;
            }
        }
        
        if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit)) { 
                if(hit.transform == pritisnuti_transform){
                    for (int i = 0; i < kategorije_[indeks_aktivne_kategorije].itemi.Length; i++){
                        // Locked items do nothing. Unlocked but unaffordable items only print a
                        // message.
                        if(hit.transform == kategorije_[indeks_aktivne_kategorije].itemi[i].item && Proveri_nivo(i)){
                            if(Proveri_novcice(i)){
                                Zabrani_klikove();
                                // Category 8 goes to the separate drink array. All others go
                                // through the combined offset.
                                if(indeks_aktivne_kategorije < 8)
                                    Dodaj_item(i);
                                else
                                    Dodaj_napitak(i);

                                Oduzmi_novcice(i);
                                Skokni_u_korpu(i);
                                Setuj_Bezijera();
                                skace = true;
                                brojac_elemenata++;

                                // After the 15th purchase the counter wraps, so the next item
                                // lands in the freshly shuffled bottom row.
                                if(brojac_elemenata == 15){
                                    brojac_elemenata = 0;
                                    zoffset += .1f;
                                }
                            }else{
                                print("Otvori shop");
                            }
                        }
                    }
                    if(hit.transform == dugme_forward) Sledeca_Kategorija(1);
                    if(hit.transform == dugme_backward) Sledeca_Kategorija(-1);
                    if(hit.transform == dugme_exit) Izlaz();
                }

            }
        }

        if(skace){
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
            // Quadratic Bezier: B(t) = (1-t)^2 * start + 2t(1-t) * control + t^2 * end, moved at a
            // fixed z.
            CurveX = (1f - BezierTime) * (1f - BezierTime) * StartX + 2f * BezierTime * ( 1f - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
			CurveY = (1f - BezierTime) * (1f - BezierTime) * StartY + 2f * BezierTime * ( 1f - BezierTime) * ControllY + BezierTime * BezierTime * EndY;
			
			temp_transform_koji_skace.transform.position = new Vector3(CurveX,CurveY,zPozicija);
			// The flight ends when the item is within 0.15 of the slot on both axes, or when it
			// falls below y = -4. It then snaps exactly onto the slot.
			if((Mathf.Abs(temp_transform_koji_skace.transform.position.x - krajnja_pozicija.transform.position.x) < .15f &&
			Mathf.Abs(temp_transform_koji_skace.transform.position.y - krajnja_pozicija.transform.position.y) < .15f)
            || (temp_transform_koji_skace.transform.position.y < -4f)){
				
				skace = false;
				temp_transform_koji_skace.transform.position = krajnja_pozicija.transform.position;
				// The copy of the bought item's picture, put under the hopping transform when the
				// flight started, is moved onto the basket slot and stays there.
				temp_transform_koji_skace.GetChild(0).transform.parent = krajnja_pozicija.transform;
                // Clicks are unblocked only here, so one flight finishes before the next purchase
                // can start.
                Dozvoli_Klikove();
			}
        }
	}
}
