/*
 * Drives the store screen's tabs and purchase dialog. Tab buttons and panels are parallel arrays
 * indexed alike; each tab click re-enables the old tab's button, disables the new one and swaps
 * panels. Sub-item clicks pass the current tab index as the inventory type to
 * Store_Inventroy.ItemClicked, which sets Constants.isValidPurchase and calls back into
 * popUP_Status to show either the congratulation buttons or the not-enough-cash buttons.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.Analytics;


public class Store_ScreenUI : MonoBehaviour {

    public GameObject[] ref_Btns;
    public GameObject[] ref_Pannles;

    public GameObject Video_Dialouge;
    public GameObject congrats_Dialouge_Btns;
    public GameObject not_Enough_Cash_Dialouge_Btns;

    public GameObject videoBtn;

    public GameObject IsPurchaseSuccessDialouge;
    private int currentpannel;
    private int previouspannel;

    public GameObject Continue_Btn;
    public GameObject LoadingScreen;
    void OnEnable()
    {
        LoadingScreen.SetActive(false);
        congrats_Dialouge_Btns.SetActive(false);
        not_Enough_Cash_Dialouge_Btns.SetActive(false);

        // Registered on every enable so that Store_Inventroy's callback reaches this instance.
        Game_Controller.Instance.ref_Store_ScreenUI = this;

        // Opening the store always lands on tab 1, whichever tab was used last.
        currentpannel = 1;
        previouspannel = 0;

        ref_Btns[previouspannel].gameObject.GetComponent<Button>().interactable = true;

        ref_Btns[currentpannel].gameObject.GetComponent<Button>().interactable = false;

        ref_Pannles[previouspannel].SetActive(false);
        ref_Pannles[currentpannel].SetActive(true);
    }
    void Start()
    {
        videoBtn.SetActive(false);

    }

    public void ButtonClicked(int ItemIndex)
    {
        StartCoroutine(butttonClick(ItemIndex));
    }

    public void SubItemClicked(int Index)
    {
        StartCoroutine(SubItemClick(Index));
    
    }

    public void BasicButtonClicked(string name)
    {
        StartCoroutine(BaiscButtonClick(name));
    }

    IEnumerator SubItemClick(int ChildIndex)
    {
        Game_Controller.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);

    

        // currentpannel also serves as the inventory type index, so the panel order must match
        // ref_Inventory_Types.
        Game_Controller.Instance.ref_Store_Inventory.ItemClicked(currentpannel,ChildIndex);
        Debug.Log("the child index is equal to = " + ChildIndex);
    }
    IEnumerator butttonClick(int ParentIndex)
    {

        Game_Controller.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);

        // Clicking the current tab makes previous and current equal; the final SetActive(true)
        // then leaves that panel shown.
        previouspannel = currentpannel;
        currentpannel = ParentIndex;

        ref_Btns[previouspannel].gameObject.GetComponent<Button>().interactable = true;

        ref_Btns[currentpannel].gameObject.GetComponent<Button>().interactable = false;
        ref_Pannles[previouspannel].SetActive(false);
        ref_Pannles[currentpannel].SetActive(true);

    }

    public void popUP_Status(bool status)
    {
        // Reads the result that ItemClicked stored just before calling this.
        if (Constants.isValidPurchase)
        {
           
            congrats_Dialouge_Btns.SetActive(true);
            not_Enough_Cash_Dialouge_Btns.SetActive(false);

        }
        else
        {
            not_Enough_Cash_Dialouge_Btns.SetActive(true);
            // The video offer appears only while removeAds is 0.
            if (PlayerPrefs.GetInt("removeAds", 0) == 0)
            {
                videoBtn.SetActive(true);
            }
            else
            {
                videoBtn.SetActive(false);
            }
           
            congrats_Dialouge_Btns.SetActive(false);
        }

        // With status false the dialog hides and Constants.isDialougeScreen is cleared, while the
        // button groups chosen above stay as set.
        IsPurchaseSuccessDialouge.SetActive(status);
        Constants.isDialougeScreen = status;

    }

    IEnumerator BaiscButtonClick(string name)
    {
        Game_Controller.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);

        switch (name)
        {
            case "Cancel":
                popUP_Status(false);
                // Cancel also resets the store view through Store_Selection_Handler when its
                // isweaponactive flag is set; that component must be on this same object.
                if (this.gameObject.GetComponent<Store_Selection_Handler>().isweaponactive)
                    this.gameObject.GetComponent<Store_Selection_Handler>().Basic_Store_Settings();
                break;
            

            case "Store":
                popUP_Status(false);

                Game_Controller.Instance.ref_UIScreens.setScreen(4);
                break;

            case "Video":

                Video_Dialouge.SetActive(true);
                
                break;
        }

    }

    private void ChangePannel(int Index)
    {
       
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void continueBtn()
    {


        Game_Controller.Instance.ref_soundController._BtnSound();

        // The loading screen shown here is hidden again in OnEnable.
        LoadingScreen.SetActive(true);

        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
}
