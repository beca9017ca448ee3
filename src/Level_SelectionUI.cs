/*
 * Drives the level-selection screen for the mission chosen earlier: on enable it reads how many
 * levels that mission has unlocked from PlayerPrefs, enables those slot buttons and shows lock
 * images on the rest. A click waits a tenth of a second after the button sound, then moves the
 * highlight to the clicked slot and writes the 1-based level number into
 * Game_Controller.selected_Level. The highlight is tracked by current_level_Cliked and
 * pre_level_Cliked, which changeSprite updates together. The Next button switches to UI screen 3
 * and starts loading an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Analytics;
using System.Collections.Generic;
using System;



public class Level_SelectionUI : MonoBehaviour
{

    public Sprite NormalSprite , ClickedSprite;
    public GameObject LoadingScreen;
    [System.Serializable]
    public class Levels_Meta{
        /// <summary>
        /// Slot root; it must carry both a Button, toggled by unlockedLevels, and an Image, whose
        /// sprite changeSprite swaps.
        /// </summary>
        public GameObject ref_level;
        public GameObject ref_lockImg;
        public GameObject ref_SelectedImg;
    }

    [System.Serializable]
    public class Level_Reward_Texts
    {
        public string Name;
        public string L_Gold_Reward;
        public string L_Cash_Reward;
        public string L_Reward_Description;
    }

    public Levels_Meta[] ref_total_levels;

    public Level_Reward_Texts[] Rewarded_Texts;


    /// <summary>
    /// Count of unlocked levels for the selected mission; slots whose zero-based index is below it
    /// are open.
    /// </summary>
    private int availableLevels;
    private int selectedMission;
    private int LevelClicked;
    
	void Start () {
        LoadingScreen.SetActive(false);

        // changeSprite reads only current_level_Cliked, so setting it to 1 makes the call clear
        // and then re-highlight slot 1.
        current_level_Cliked = pre_level_Cliked = 1;
        changeSprite(current_level_Cliked);
        Game_Controller.Instance.ref_Level_SelectionUI = this;

	    Game_Controller.Instance.totalLevels = ref_total_levels.Length;
	}



    void OnEnable()
    {
        // Restores the previously highlighted slot and highlights level 1 again.
        changeSprite(1);
        
        Game_Controller.Instance.selected_Level = 1;
        // Mission_SelectionUI writes selected_Mission before switching screens, and it picks which
        // PlayerPrefs key is read below.
        selectedMission = Game_Controller.Instance.selected_Mission;
        availableLevels = getAvailableLevels(selectedMission);

        unlockedLevels();

       

    }


    private void unlockedLevels()
    {
        // Example: availableLevels 3 with 5 slots enables indices 0 to 2 and locks 3 and 4; a
        // saved value above the slot count unlocks every slot because the loop is bounded by the
        // array.
        for (int i = 0; i < ref_total_levels.Length; i++)
        {
            if (i < availableLevels)
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = true;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(false);
            }
            else
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = false;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(true);
            }
        }
    }

   

  

    int current_level_Cliked = 1;
    int pre_level_Cliked;
	// Update is called once per frame
	void Update () {

	}


    private int getAvailableLevels(int selectedMission)
    {
        // The key is built as "Mission" + number + "Levels", e.g. "Mission1Levels" for mission 1;
        // with nothing saved, the default of 1 leaves only the first level open.
        return PlayerPrefs.GetInt("Mission" + selectedMission + "Levels",1);
    }
    public Text Level_Gold_Reward, Level_Cash_Reward, Level_Reward_Description;

    public GameObject ref_unlock_levelBtn;

    public void show_videoToUnlockLevel()
    {
    }

    void HandleShowResult(string result)
    {
    }

    /// <summary>
    /// levelNO is 1-based because changeSprite subtracts one to index ref_total_levels; 0 or a
    /// value above the slot count goes out of range.
    /// </summary>
    public void ButtonClicked(int levelNO)
    {
        StartCoroutine(butttonClick(levelNO));
    }

    IEnumerator butttonClick(int level_NO)
    {

        Game_Controller.Instance.ref_soundController._BtnSound();


        // Each click starts its own coroutine, so the work below runs 0.1 s later, and rapid
        // clicks apply one after another.
        yield return new WaitForSeconds(0.1f);

        changeSprite(level_NO);
        LevelClicked = level_NO;
        Game_Controller.Instance.selected_Level = level_NO;
        // The event name carries the level number, e.g. "Selected Level3".
        Analytics.CustomEvent("Selected Level"+Game_Controller.Instance.selected_Level);

    }

    private void changeSprite(int levelno){
        // The old slot must be read before current_level_Cliked is overwritten; clicking the slot
        // that is already selected clears it and re-highlights it, so it stays selected.
        pre_level_Cliked = current_level_Cliked;
        ref_total_levels[pre_level_Cliked - 1].ref_SelectedImg.SetActive(false);
        ref_total_levels[pre_level_Cliked - 1].ref_level.GetComponent<Image>().sprite = NormalSprite;
        current_level_Cliked = levelno;
        ref_total_levels[current_level_Cliked - 1].ref_level.GetComponent<Image>().sprite = ClickedSprite;
        ref_total_levels[current_level_Cliked - 1].ref_SelectedImg.SetActive(true);
    }


    public void BasicButtonClick(string name)
    {
        StartCoroutine(BasicButtonClicked(name));
    }

    void showInterstitail()
    {
    }



    IEnumerator BasicButtonClicked( string name)
    {
        Game_Controller.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);

        // Only "Next" has a case; any other name just plays the sound.
        switch (name)
        {
            case "Next":
                
                    // MainMenuUI clears this flag again in its OnEnable.
                    Game_Controller.Instance.ref_MainMenuUI.isplaypressed = true;
                    ActionHandler.setUIScreen(3);
                showInterstitail();
                MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);






                break;
        }
    }
}
