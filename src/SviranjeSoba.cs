/*
 * Runs a piano room where touches on objects named "Nota" plus a number play sounds, emit
 * particles and light keys, tracking each finger separately for multitouch. On enable the avatar
 * gets animation 55 and its animator is switched off after 0.1 s to freeze the pose; each note
 * switches it back on for 0.3 s. Update plays a note when a finger lands on a key or slides onto a
 * different one, and keeps per-finger arrays in step so a key stays lit only while some finger
 * still holds it. OnDisable restores the animator and idle state.
 */
using UnityEngine;
using System.Collections;

public class SviranjeSoba : MonoBehaviour
{
	public Gradient gradientPar;
	public ParticleSystem parLevo;
	public ParticleSystem parDesno;
	public Transform HolderPiano;
	public GameObject[] NoteNeaktivne;
	public GameObject[] NoteAktivne;
	public GameObject DugmiciGlavni;
	private string rez;
	private string pom = string.Empty;
	public Camera HudCamera;
	public Animator AvatarAnim;
	public AudioSource[] Note;
	/// <summary>
	/// Indexed by fingerId: the note number that finger holds, or -1.
	/// </summary>
	private int[] pomNote;
	/// <summary>
	/// Indexed by touch index: the fingerId of that touch this frame, or -2 for unused slots.
	/// </summary>
	private int[] pomTouches;
	private float duzineNota;
	/// <summary>
	/// Indexed by fingerId: 11 while that finger is down this frame, -3 otherwise; used to drop
	/// notes of lifted fingers.
	/// </summary>
	private int[] pomZaPrepisivanje;
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public ZvuciSve kojiZvuk;

	void OnEnable ()
	{
		kontrolaAnimacija.ZaustaviCekanje (0);
		AvatarAnim.SetInteger ("BrojAnimacije", 55);


		// Started by name so OnDisable can cancel it by name if the room closes within 0.1 s.
		StartCoroutine ("UgasiAnimator");
	}

	IEnumerator UgasiAnimator ()
	{
		yield return new WaitForSeconds (0.1f);
		AvatarAnim.enabled = false;

	}

	void OnDisable ()
	{
		StopCoroutine ("UgasiAnimator");
		AvatarAnim.enabled = true;
		kontrolaAnimacija.PustiIdle ("klavirSoba");
	}

	// Use this for initialization
	void Start ()
	{
		PodesiScale ();
		pomNote = new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		// All three arrays hold 10 slots, so fingerIds used as indices must be 0 to 9.
		for (int i = 0; i < 10; i++) {
			pomNote [i] = -1;
			pomTouches [i] = -2;
			pomZaPrepisivanje [i] = -3;
		}
	}

	void PodesiScale ()
	{
		float v_sirina = Screen.width;
		float v_visina = Screen.height;
		float v_odnos = v_sirina / v_visina;
		// 9:16 reference ratio; a 1536x2048 screen gives 0.75/0.5625 = 1.33 as the piano scale, a
		// 1080x1920 screen gives 1.
		float v_aspectRatio = 0.5625f;

		float v_narScale = v_odnos / v_aspectRatio;
		HolderPiano.localScale = new Vector3 (v_narScale, v_narScale, 1);

	}


	/// <summary>
	/// Notes are 1-based: "Nota1" plays Note[0]; Stop then Play restarts a note that is still
	/// sounding.
	/// </summary>
	public void PustiNotu (int nota)
	{
		Note [nota - 1].Stop ();
		Note [nota - 1].Play ();

		// Restarting the coroutine resets the 0.3 s window, so quick notes keep the animator
		// running.
		StopCoroutine ("CekajAnim");
		StartCoroutine ("CekajAnim");

		//emituj particle

		parLevo.startColor = gradientPar.Evaluate (Random.Range (0f, 1f));
		parDesno.startColor = gradientPar.Evaluate (Random.Range (0f, 1f));

		parLevo.Emit (1);
		parDesno.Emit (1);
	}

	IEnumerator CekajAnim ()
	{
		AvatarAnim.enabled = true;
		yield return new WaitForSeconds (0.3f);
		AvatarAnim.enabled = false;
	}



	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// With the Chartboost flag set, Escape only dismisses it; otherwise two exit events
			// are logged and the living room is opened.
			if(Komunikacija.Chartboost)
            {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            } else
            {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "IzasaoIzKlavirSobe");
				}
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "IzasaoIzKlavirSobe");
				}
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuDnevnu");
			}

		}

		// Multitouch
		for (int i = 0; i < Input.touchCount; i++) {
			Touch myTouch = Input.GetTouch (i);
			int trenFinger = myTouch.fingerId;
			pomTouches [i] = trenFinger;
			if (Input.GetTouch (i).phase == TouchPhase.Began) {
				// ovde raskastujes sta je pogoodjeno
				rez = RaycastFunct (Input.GetTouch (i).position);
				if (rez.Contains ("Nota")) {
					// The characters after the first four are parsed, so "Nota7" gives 7.
					int intnota = int.Parse (rez.Substring (4));

					pomNote [trenFinger] = intnota;
					PustiNotu (intnota);
				} else if (rez == "CloseSviranjeDuggme") {
					AnimacijaDugmeta (rez, 0);

					//Hvatanje event GDOS
					kojiZvuk.PustiZvuk (0);
					Debug.Log ("klik na close");
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "IzasaoIzKlavirSobe");
					}
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "IzasaoIzKlavirSobe");
					}
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuDnevnu");
				} else if (rez == "CoinsHolderDugme") {
					AnimacijaDugmeta (rez, 0);
					kojiZvuk.PustiZvuk (0);

					//Hvatanje event GDOS
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "OtvaraShopIzKlavirSobe");
					}
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "OtvaraShopIzKlavirSobe");
					}
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
				} 
			} else if (Input.GetTouch (i).phase == TouchPhase.Moved) {
				rez = RaycastFunct (Input.GetTouch (i).position);
				if (rez.Contains ("Nota")) {
					int intnota = int.Parse (rez.Substring (4));

					// A moving finger retriggers only when it enters a different key, not while it
					// stays on the same one.
					if (pomNote [trenFinger] != intnota) {
						pomNote [trenFinger] = intnota;
						PustiNotu (intnota);
					}
				}
				AnimacijaDugmeta (rez, 1);
			}


		}
		// resetuje pomNote ukoliko su svi prsti zamreli
		if (Input.touchCount == 0) {
			for (int i = 0; i < 10; i++) {
				pomNote [i] = -1;
				pomTouches [i] = -2;
				pomZaPrepisivanje [i] = -3;
			}
		}

		// aktivira visual notu
		for (int i = 1; i < NoteAktivne.Length + 1; i++) {
			bool izaslaJe = false;
			for (int j = 0; j < 10; j++) {
				if (pomNote [j] == i) {
					izaslaJe = true;
				}
			}
			if (izaslaJe) {
				NoteAktivne [i - 1].SetActive (true);
				NoteNeaktivne [i - 1].SetActive (false);
			} else {
				NoteAktivne [i - 1].SetActive (false);
				NoteNeaktivne [i - 1].SetActive (true);
			}
		}
		// Sreduj pomTouches
		for (int i = Input.touchCount; i < 10; i++) {
			pomTouches [i] = -2;
		}
		for (int i = 0; i < 10; i++) {
			pomZaPrepisivanje [i] = -3;
		}
		// Sreduj pomZaPrepisivanje
		for (int i = 0; i < Input.touchCount; i++) {
			// Marks every fingerId that is down this frame.
			pomZaPrepisivanje [pomTouches [i]] = 11;
		}
		// Unmarked fingers lose their note: with fingers 0 and 1 on notes 3 and 5, lifting finger
		// 0 leaves only id 1 marked, so pomNote[0] becomes -1 and key 3 goes dark on the next
		// frame's lighting pass.
		for (int i = 0; i < 10; i++) {
			if (pomZaPrepisivanje [i] < 0) {
				pomNote [i] = -1;
			}
		}

		// Pressing A dumps all three tracking arrays to the console.
		if (Input.GetKeyUp (KeyCode.A)) {
			Debug.Log ("pomTouches:");
			for (int i = 0; i < 10; i++) {
				Debug.Log (pomTouches [i]);
			}
			Debug.Log ("pomPrepisivanje:");
			for (int i = 0; i < 10; i++) {
				Debug.Log (pomZaPrepisivanje [i]);
			}
			Debug.Log ("pomNote:");
			for (int i = 0; i < 10; i++) {
				Debug.Log (pomNote [i]);
			}
		}

	

	
	}

	string RaycastFunct (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			} 	
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			} 	
		}
	}
}
