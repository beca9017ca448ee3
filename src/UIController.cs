/*
 * Runs the in-game HUD and match flow. Start registers the component with Game_Controller, and the
 * fire and jump buttons only set flags and timestamps that Update or delayed Invoke calls clear.
 * UI buttons route through ButtonClicked into one coroutine that switches on the button name to
 * pause, resume, reload or advance the scene and show ads. Damage drains the health bar toward
 * GameFailed, and ref_gameStatus lets only the first of GameCompleted or GameFailed open its end
 * panel. Status panels are used as 0 pause, 1 complete, 2 fail.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class UIController : MonoBehaviour
{

	public GameObject ref_fpsPlayer_root;

	public GameObject ref_fpsPlayer;
	public FPSPlayer ref_FPSPlayer_component;
	public GameObject ref_fpsWeapons;
	public Camera ref_mainCam;


	//
	public GameObject[] ref_GamePlay_panels;
	public GameObject[] ref_objects_fake_Intro;
	public float oxygen_Value;
	public Image ref_crossHair;
	public AudioSource ref_oxygenSoud;
	public GameObject ref_skip;
	public GameObject ref_LoadingScreen;

	public GameObject[] ref_gameStatusPanel;
	public GameObject[] ref_objs_To_Hide;
	public GameObject ref_fake_World;

	[HideInInspector]
	public bool can_Jump;
	public GameObject ref_painObj;
	public Text ref_ammos_Info;
	public Image ref_HealthBar;
	public Image ref_OxygenBar;
	public Text ref_availble_HealthTEXT;
	[HideInInspector]
	public bool canFire;
	/// <summary>
	/// Time of the last FireG call, which Update compares against to space out shots.
	/// </summary>
	float lastFireTime;
	public GameObject barrels;
	int weaponIndex;
	/// <summary>
	/// Cleared by jump for one second, which makes further jump taps return early.
	/// </summary>
	private bool can_Click = true;
	private bool can_call_Status = true;
	public GameObject[] ref_basicUI;
	public GameObject ref_damgaeFader;

	public enum GameStatus
	{
		None,
		Running,
		Complete
	}
	/// <summary>
	/// None during play; either end-of-match path sets it to Complete, after which both return
	/// early.
	/// </summary>
	public GameStatus ref_gameStatus;
	[HideInInspector]
	public bool is_Firing;
	[HideInInspector]
	public bool is_reloading;
	public GameObject ChangeModeButton;
	public Text Remaining_Time;

	void Awake ()
	{
		// Stops background music, when a sound controller exists, before gameplay starts.
		if (Game_Controller.Instance.ref_soundController != null) {
			Game_Controller.Instance.ref_soundController.ref_AudioSourceBG.Stop ();
		}
	}

	void Start ()
	{
		Game_Controller.Instance.ref_UIController = this;
		weaponIndex = 0;
		ref_HealthBar.color = Color.green;

		update_Health ();

	}
	void  disableObjectsForGameFail_VIDEO ()
	{
		foreach (GameObject obj in ref_objs_To_Hide) {
			obj.SetActive (false);
		}
	}

	void Update ()
	{

		// While fire is held, FireG runs at most once every 0.27 s.
		if (canFire && Time.time - lastFireTime > 0.27f) {
			FireG ();
		}
		if (Input.GetKey (KeyCode.Escape)) {

			if (Game_Controller.Instance.ref_soundController != null) {
				Game_Controller.Instance.ref_soundController._BtnSound ();
			}

			// Pauses only during play and only if the pause panel is closed, so holding Escape
			// across frames does not pause again.
			if (ref_gameStatus.Equals (GameStatus.None) && !ref_gameStatusPanel [0].activeSelf) {
				Time.timeScale = 0;
				ref_gameStatusPanel [0].SetActive (true);
			}

		}

		
	}

	public void play_whistle ()
	{
		if (Game_Controller.Instance.ref_soundController != null) {
			Game_Controller.Instance.ref_soundController.play_whistle_fishes ();
		}
	}
	void GameCompleteVoiceOver ()
	{
		Game_Controller.Instance.ref_soundController.playGameComplete ();
	}
	public void GameCompleted ()
	{
		if (ref_gameStatus.Equals (GameStatus.Complete))
			return;

		// Invoke runs on scaled time, so a pause delays these too; the voice-over plays at 2 s and
		// the complete panel at 7 s.
		Invoke ("GameCompleteVoiceOver", 2f);
		Invoke ("GameComplete", 7);
		ref_gameStatus = GameStatus.Complete;
	}

	public void GameFailed ()
	{
		if (ref_gameStatus.Equals (GameStatus.Complete))
			return;

		can_call_Status = false;
		// The fail panel appears 0.24 s later, under the same Complete guard as GameCompleted.
		Invoke ("GameFail", 0.24f);
		ref_gameStatus = GameStatus.Complete;

	}
	void GameComplete ()
	{
		
		ref_gameStatusPanel [1].SetActive (true);

	}
	void GameFail ()
	{
		ref_gameStatusPanel [2].SetActive (true);
	}
	public void ResetTime ()
	{
		Time.timeScale = 1;
	}

	public void ButtonClicked (string name)
	{

		// Runs as a coroutine so the click sound plays and 0.1 s of real time passes before the
		// action, also while paused.
		StartCoroutine (butttonClick (name));
	}

	IEnumerator butttonClick (string btn_name)
	{

		if (Game_Controller.Instance.ref_soundController != null) {
			Game_Controller.Instance.ref_soundController._BtnSound ();
		}
		yield return new WaitForSecondsRealtime (0.1f);
		barrels.gameObject.SetActive (true);

		switch (btn_name) {

		case "featured_game":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.featured.game");
			break;


		case "Pause":
			if (Game_Controller.Instance.ref_Scene_Controller.ref_joystic != null) {
				Game_Controller.Instance.ref_Scene_Controller.ref_joystic.SetActive (false);
			}
			// Time scale 0 stops physics, animation and Invoke timers until Resume sets it back to
			// 1.
			Time.timeScale = 0;
			ref_gameStatusPanel [0].SetActive (true);
			MoPubAds.showAd (MoPubAds._interstitialOnPause);
			if (ref_gameStatus.Equals (GameStatus.None)) {
			}
			break;

		case "Resume":
			// Loads the next pause interstitial after the one shown on Pause.
			MoPubAds.loadAd (MoPubAds._interstitialOnPause);
			Time.timeScale = 1;
			if (Game_Controller.Instance.ref_Scene_Controller.ref_joystic != null) {
				Game_Controller.Instance.ref_Scene_Controller.ref_joystic.SetActive (true);
			}
			ref_gameStatusPanel [0].SetActive (false);
			break;


		case "Home":

			MoPubAds.show_unity_OR_Heyzapp ();

			Time.timeScale = 1;
			ref_LoadingScreen.SetActive (true);

			MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
			break;

		case "Restart":

			// Time scale carries over across scene loads, so it is restored before reloading.
			Time.timeScale = 1;

			if (Advertisement.IsReady ("rewardedVideo")) {
				Advertisement.Show ("rewardedVideo");
			} else {
				MoPubAds.show_unity_OR_Heyzapp ();
			}


			SceneManager.LoadScene (Application.loadedLevelName);
			break;

		case "Next":
			

			Time.timeScale = 1;
			ref_LoadingScreen.SetActive (true);

			// The same scene is reloaded; only the incremented selected_Level on Game_Controller
			// carries the change.
			Game_Controller.Instance.selected_Level++;
			SceneManager.LoadScene (Application.loadedLevelName);
			break;

		case "Skip":
			if (Game_Controller.Instance.ref_Scene_Controller.ref_joystic != null) {
				Game_Controller.Instance.ref_Scene_Controller.ref_joystic.SetActive (true);
			}
			ref_skip.SetActive (false);
			break;
		case "Skip_Intro":
			// The player root and gameplay panels appear 0.1 s after the fake intro objects are
			// hidden.
			Invoke ("enable_Player", 0.1f);
			foreach (GameObject g in ref_objects_fake_Intro) {
				g.SetActive (false);
			}
			break;
		}

	}

	void enable_Player ()
	{
		ref_fpsPlayer_root.SetActive (true);
		foreach (GameObject s in ref_GamePlay_panels) {
			s.SetActive (true);
		}
	}
	public void set_obj_status (bool status)
	{
		ref_fpsPlayer.SetActive (status);
		ref_fpsWeapons.SetActive (status);
		ref_mainCam.enabled = status;


	}

	public void set_Ammos_Status (int bullet_Left, int total_Ammos)
	{
		// For example, 12 bullets left of 60 shows 12/60.
		ref_ammos_Info.text = bullet_Left + "/" + total_Ammos;

	}

	public void damage_HealthBAR (float damge)
	{
		if (ref_painObj != null) {
			ref_painObj.SetActive (true);
		}
		// Damage is in percent of a full bar: 25 takes fillAmount from 1 to 0.75.
		ref_HealthBar.fillAmount -= damge / 100;

		if (ref_damgaeFader != null) {
			ref_damgaeFader.SetActive (true);
		}
			
		// Between 0.4 and 0.7 turns yellow and below 0.4 red; exactly 0.4 or 0.7, or above 0.7,
		// leaves the colour as is, so 0.75 stays green.
		if (ref_HealthBar.fillAmount > 0.4f && ref_HealthBar.fillAmount < 0.7F) {
			ref_HealthBar.color = Color.yellow;
		}

		if (ref_HealthBar.fillAmount < 0.4f) {
			ref_HealthBar.color = Color.red;
		}

		// Reaching zero ends the match; GameFailed ignores later calls once the status is
		// Complete.
		if (ref_HealthBar.fillAmount <= 0) {
			GameFailed ();
		}
	}

	public void reset_HealthBAR ()
	{
		ref_HealthBar.fillAmount = 1;
		ref_HealthBar.color = Color.green;
	}

	void update_Health ()
	{
		// Medkit count kept in PlayerPrefs, defaulting to 1 when unset.
		ref_availble_HealthTEXT.text = PlayerPrefs.GetInt ("Madikit", 1).ToString ();
	}

	public void consume_Health ()
	{
		int _availableHealth = PlayerPrefs.GetInt ("Madikit",1);
		// With no medkits left nothing happens; otherwise the bar refills, one kit is spent, and
		// 15 oxygen is added a second later.
		if (_availableHealth > 0) {
			reset_HealthBAR ();
			PlayerPrefs.SetInt ("Madikit", _availableHealth - 1);
			Invoke ("AddingTimeEffect", 1f);

			update_Health ();
		} else if (_availableHealth <= 0) {

		}

	}

	void AddingTimeEffect ()
	{
		oxygen_Value += 15;
	}

	public void firePressed ()
	{
		canFire = true;
	}
	public void fireReleased ()
	{
		canFire = false;

	}
	public void weaponChange ()
	{

		Debug.Log ("weapon change");
		ref_crossHair.enabled = true;
		// Disabled here and re-enabled by VisibleChangeModeButton 2 s later.
		ChangeModeButton.GetComponent<Button>().interactable=false;


		{
			weaponIndex++;
			Debug.Log("alex gee"+weaponIndex);
		}

		Invoke ("VisibleChangeModeButton", 2);
	}


	void VisibleChangeModeButton()
	{
		ChangeModeButton.GetComponent<Button> ().interactable = true;
	}
	public void zoom ()
	{
		Debug.Log ("weapon zoom");
		if (ref_crossHair.enabled) {
			ref_crossHair.enabled = false;
		} else {
			ref_crossHair.enabled = true;
		}

	}
	public void jump ()
	{
		if (!can_Click)
			return;
		// can_Jump stays true for 0.1 s, and further jumps are refused for 1 s.
		can_Jump = true;
		can_Click = false;
		Invoke ("jump_back", 0.1f);
		Invoke ("reset_jumpTime", 1f);
	}

	public void jump_back ()
	{
		can_Jump = false;
	}
	void reset_jumpTime ()
	{
		can_Click = true;
	}

	public void FireG ()
	{
		// Records only the time: with fire held from 5.0 s, Update calls this again once Time.time
		// passes 5.27.
		lastFireTime = Time.time;
	}

	public void restrat ()
	{
		// Reloads the active scene by build index; unlike the Restart button, it leaves time scale
		// unchanged and shows no ad.
		Application.LoadLevel (Application.loadedLevel);
	}

	void set_UIStatus (bool UI_Status)
	{
		foreach (GameObject UI_OBJ in ref_basicUI) {
			UI_OBJ.SetActive (UI_Status);
		}
	}
}
