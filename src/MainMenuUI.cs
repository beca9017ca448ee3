/*
 * Runs the main menu: Start registers it with Game_Controller, hides its dialogs, starts
 * background music and initialises the Heyzap and Unity Ads SDKs, fetching an incentivised ad.
 * Button names arrive through ButtonClicked and are handled in a coroutine after a 0.1 s pause,
 * either switching UI screens through ActionHandler or opening a dialog. The enable flag pairs
 * OnDisable with the next OnEnable, so the top bar's ChangeButton runs once when the menu hides
 * and once when it returns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.Advertisements;


public class MainMenuUI : MonoBehaviour
{
    public GameObject ref_soldier;
    public GameObject SettingDialouge;

    public GameObject ExitDialouge;

    public GameObject removeAdsButton;

    public GameObject Daily_Panel;

    /// <summary>
    /// False until the first OnDisable, so the very first OnEnable does not call ChangeButton.
    /// </summary>
    private bool enable;
    void OnEnable()
    {
        if (enable) {
            Game_Controller.Instance.ref_TopBarUI.ChangeButton();
            enable = false;
            Debug.Log("OnEnalbe called ");
        }

        // Cleared on each return to the menu; level and mission selection set it to true.
        isplaypressed = false;

        Language_Pannel.SetActive(false);
    }

    void OnDisable()
    {

        Game_Controller.Instance.ref_TopBarUI.ChangeButton();
        enable = true;
        
    }

    void Awake()
    {


    }

    public GameObject Video_Dialouge;

    public GameObject Language_Pannel;

    void Start()
    {
            Analytics.CustomEvent("Main Menu Screen");

                Game_Controller.Instance.ref_MainMenuUI = this;
        Video_Dialouge.SetActive(false);
            SettingDialouge.SetActive(false);
            ExitDialouge.SetActive(false);
            Game_Controller.Instance.ref_soundController.Play_backGroundMusic();



        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

        Heyzap.HZIncentivizedAd.Fetch();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }

    private void ShowChart()
    {
        Debug.Log("showing chart boost ");
    }
    public void ButtonClicked(string name)
    {
        StartCoroutine(butttonClick(name));
    }

    void showInterstitail()
    {
    }

    public bool isplaypressed;
    IEnumerator butttonClick(string name)
    {
        // Exit is the only button that skips the click sound.
        if (name != "Exit")
        {
            Game_Controller.Instance.ref_soundController._BtnSound();
        }
       
       
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "Play":
                // Play opens UI screen 1, and Language opens screen 6.
                ActionHandler.setUIScreen(1);
                break;
            // MoreApps, RateUs and remove_ads have empty cases, so they only play the sound.
            case "MoreApps":
                break;
            case "RateUs":
              
                break;



            case "Setting":
                // GameObject.Find must locate an object named Fake_World that has a
                // Handle_fakeWorld component, or this line throws; the same holds for the Exit and
                // Daily_Reward cases.
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                SettingDialouge.SetActive(true);
                break;

            case "FreeCoins":
                    Video_Dialouge.SetActive(true);
                break;
            case "Exit":
                
                    GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                    ExitDialouge.SetActive(true);
                
                break;

            case "Daily_Reward":
                ref_soldier.SetActive(false);
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                Daily_Panel.SetActive(true);
                break;

            case "Game_Featured":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.featuredgame");
                break;


            case "Language":
                ActionHandler.setUIScreen(6);
                break;

            case "remove_ads":
                
                    break;
        }
    }


    IEnumerator CheckForConnection()
    {
        // Waits the full 8 seconds in 0.1 s steps whatever the ping does, then reports based on
        // whether the ping had finished by then.
        Ping png = new Ping("8.8.8.8");
        float startTime = Time.time;
        while (Time.time < startTime + 8f)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (png.isDone)
        {
            print("Connected!");
        }
        else
        {
            print("Not Connected!");
        }
    }
}
