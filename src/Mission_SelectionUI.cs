/*
 * Drives mission selection: Awake reads the unlocked-mission count from PlayerPrefs, and Start
 * registers with Game_Controller, publishes the mission count and marks each mission available or
 * locked. A click plays the sound and, for a locked mission, opens the popup at once; otherwise,
 * after 0.1 s, it logs an analytics event, stores the zero-based mission index in
 * Game_Controller.selected_Mission, switches the UI screen and triggers ads. Level_SelectionUI
 * later reads that index to pick its PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;


public class Mission_SelectionUI : MonoBehaviour {

    private int availableMissions;

    [System.Serializable]
    public class Missions_Meta{
        public GameObject ref_mission;
        public GameObject ref_lockImg;
        public bool is_Available;
        public int price;
    }

    public GameObject ref_popUP;
    public Text ref_heading;
    public Text ref_msg;
    public Missions_Meta[] ref_total_missions;

    void OnEnable()
    {
        ref_popUP.SetActive(false);
    }
	void Awake () {

        // The default of 1 keeps the first mission open on a fresh install; the clamp stops the
        // count exceeding the configured missions, e.g. a saved 5 with 3 missions becomes 3.
        availableMissions = PlayerPrefs.GetInt("UnlockedMissions", 1);

        if (availableMissions > ref_total_missions.Length)
        {
            availableMissions = ref_total_missions.Length;
        }
	}

    /// <summary>
    /// Only flags and lock images change; the mission buttons stay enabled, and a click on a
    /// mission whose is_Available is false shows the popup.
    /// </summary>
    private void unlockedMisssions()
    {
        for (int i = 0; i < ref_total_missions.Length; i++)
        {
            if (i < availableMissions)
            {
                ref_total_missions[i].is_Available = true;
                ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(false);
            }
            else
            {
                ref_total_missions[i].is_Available = false;
                ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(true);
            }

     }
    }
    void Start()
    {
        Game_Controller.Instance.ref_Mission_SelectionUI = this;
       
        Game_Controller.Instance.totalMissions = ref_total_missions.Length;
        unlockedMisssions();
    }

    public void ButtonClicked(int missionNO)
    {
        StartCoroutine(butttonClick(missionNO));
    }

    /// <summary>
    /// mission_NO indexes ref_total_missions directly, so it is zero-based, unlike the 1-based
    /// level numbers.
    /// </summary>
    IEnumerator butttonClick(int mission_NO)
    {

        Game_Controller.Instance.ref_soundController._BtnSound();



        // A locked mission shows the popup instead of starting.
        if (!ref_total_missions[mission_NO].is_Available)
        {
            ref_popUP.SetActive(true);
            yield break;
        }

        // The locked check runs before this pause, so the popup appears without delay.
        yield return new WaitForSeconds(0.1f);
        Analytics.CustomEvent("Selected Mission" + mission_NO);
        // Only indices 0 to 2 have cases; any higher available mission logs the event and does
        // nothing more.
        switch (mission_NO)
        {
            case 0:
                Game_Controller.Instance.selected_Mission = mission_NO;

                // Mission 0 goes to screen 2 and shows the start interstitial, while missions 1
                // and 2 go to screen 3.
                Game_Controller.Instance.ref_UIScreens.setScreen(2);
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);
                break;

            case 1:
                Game_Controller.Instance.selected_Mission = mission_NO;

                Game_Controller.Instance.ref_UIScreens.setScreen(3);
                Game_Controller.Instance.ref_MainMenuUI.isplaypressed = true;
                MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
                // Shows a Unity rewarded video when one is ready, and otherwise hands off to
                // MoPubAds.show_unity_OR_Heyzapp; mission 2 follows the same flow.
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    Advertisement.Show("rewardedVideo");
                }
                else {

                    MoPubAds.show_unity_OR_Heyzapp();
                }
                break;

            case 2:
                Game_Controller.Instance.selected_Mission = mission_NO;

                Game_Controller.Instance.ref_UIScreens.setScreen(3);
                Game_Controller.Instance.ref_MainMenuUI.isplaypressed = true;
                MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    Advertisement.Show("rewardedVideo");
                }
                else {

                    MoPubAds.show_unity_OR_Heyzapp();
                }
                break;
        }
    }

    public void Disable_POPUP() {

        Game_Controller.Instance.ref_soundController._BtnSound();
        ref_popUP.SetActive(false);
    }
}
