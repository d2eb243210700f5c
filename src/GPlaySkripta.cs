using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games glue on the "GooglePlay" object: sign-in, leaderboards, achievements and the
/// cloud save, which carries SaveGame's snapshot of PlayerPrefs. It answers the settings screen
/// (ProverioGoogle, ImaSaveove) and the sign-in dialog (ImaLoadIgre, GreskaKodLogovanja).
/// </summary>
public class GPlaySkripta : MonoBehaviour {

	/// <summary>
	/// Cleared while a loaded save is put into PlayerPrefs and the main scene restarts, so that
	/// the scripts being torn down do not write their old values over it.
	/// </summary>
	public static bool mozeDisable;

	/// <summary>Set by the sign-in dialog: after a sign-in, look for a cloud save to offer.</summary>
	public bool loadujIgruPoLoginu;

	// Leaderboards by the game numbers Komunikacija sends (0 Smash ... 8 MasterMind).
	private string[] leaderboardi = new string[] { "leaderboard_smash", "leaderboard_bubble", "leaderboard_flappy", "leaderboard_food_drop", "leaderboard_jump", "leaderboard_spikes", "leaderboard_watch_out", "leaderboard_wolf_and_eggs", "leaderboard_mastermind" };
	// Achievements by AchCounter's numbers: 50 plays of WatchOut, Jump, Spikes, Flappy, Food Drop.
	private string[] achievementi = new string[] { "achievement_watch_out_50", "achievement_jump_50", "achievement_spikes_50", "achievement_flappy_50", "achievement_food_drop_50" };
	private const string imeSavea = "playerInfo";

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public bool JelLogovan () {
		return PlayGamesPlatform.Instance.IsAuthenticated();
	}

	/// <summary>
	/// Signs in; saveujPosle saves to the cloud right after a successful sign-in.
	/// </summary>
	public void LogujSe (bool saveujPosle) {
		PlayGamesPlatform.Instance.Authenticate((bool uspeo) => {
			if (uspeo) {
				PlayerPrefs.SetString("LogovanSaGoogle", "da");
				PlayerPrefs.SetInt("logovannagoogle", 1);
				if (saveujPosle) {
					_SaveToCloud();
				}
				if (loadujIgruPoLoginu) {
					loadujIgruPoLoginu = false;
					PlayGamesPlatform.Instance.LoadGame(imeSavea, (byte[] podaci) => {
						JaviDijalogu(podaci != null ? "ImaLoadIgre" : "Quit");
					});
				}
			} else {
				PlayerPrefs.SetInt("logovannagoogle", 0);
				if (loadujIgruPoLoginu) {
					loadujIgruPoLoginu = false;
					JaviDijalogu("GreskaKodLogovanja");
				}
			}
			ProveriSignIn();
		});
	}

	public void IzlogujSe () {
		PlayGamesPlatform.Instance.SignOut();
		PlayerPrefs.DeleteKey("LogovanSaGoogle");
		PlayerPrefs.SetInt("logovannagoogle", 0);
	}

	/// <summary>
	/// Tells the settings screen whether the player is signed in and whether a cloud save exists.
	/// </summary>
	public void ProveriSignIn () {
		GameObject settings = GameObject.Find("0SettingsEkran");
		if (settings == null) {
			return;
		}
		settings.SendMessage("ProverioGoogle", JelLogovan() ? "logovan" : "nijeLogovan");
		PlayGamesPlatform.Instance.LoadGame(imeSavea, (byte[] podaci) => {
			settings.SendMessage("ImaSaveove", podaci != null);
		});
	}

	public void PublishScore (int typeOfGame, int score) {
		PlayGamesPlatform.Instance.ReportScore(score, leaderboardi[typeOfGame], (bool uspeo) => {
			Debug.Log("PublishScore " + leaderboardi[typeOfGame] + " " + score + ": " + uspeo);
		});
	}

	/// <summary>
	/// Shows the leaderboard; a player who is not signed in is asked to sign in first.
	/// </summary>
	public void ShowLeaderBoard (int typeOfGame) {
		if (JelLogovan()) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardi[typeOfGame]);
		} else {
			LogujSe(false);
		}
	}

	public void OtkljucajAch (int koji) {
		PlayGamesPlatform.Instance.UnlockAchievement(achievementi[koji], (bool uspeo) => {
			Debug.Log("OtkljucajAch " + achievementi[koji] + ": " + uspeo);
		});
	}

	public void _SaveToCloud () {
		PlayGamesPlatform.Instance.SaveGame(imeSavea, SaveGame.control.GetPlayerData(), (bool uspeo) => {
			Debug.Log("SaveToCloud: " + uspeo);
			ProveriSignIn();
		});
	}

	/// <summary>
	/// Puts the cloud save into PlayerPrefs and restarts the main scene with it.
	/// </summary>
	public void _LoadFromCloud () {
		PlayGamesPlatform.Instance.LoadGame(imeSavea, (byte[] podaci) => {
			if (podaci == null) {
				JaviDijalogu("GreskaKodLogovanja");
				return;
			}
			mozeDisable = false;
			SaveGame.control.SetPlayerData(podaci);
			Restartuj();
		});
	}

	/// <summary>
	/// Reloads the main scene so that every screen reads the loaded PlayerPrefs.
	/// </summary>
	public void Restartuj () {
		if (Application.loadedLevel == 1) {
			Application.LoadLevel(1);
		}
	}

	void JaviDijalogu (string poruka) {
		GameObject dijalog = GameObject.Find("LoginDijalogGoogleGameServices");
		if (dijalog != null) {
			dijalog.SendMessage(poruka);
		}
	}
}
