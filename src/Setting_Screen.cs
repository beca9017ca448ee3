/*
 * Backs the settings dialog: while it is open the soldier object is hidden, and closing it shows
 * the soldier again. On enable the sensitivity slider is loaded from Constants, and
 * Set_Sensitivity writes the slider value back. The Sound and Music buttons change their stored
 * status through Constants, and ChangeSprite then re-reads both statuses to pick the On or Off
 * sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class Setting_Screen : MonoBehaviour {

    public GameObject ref_soldier;
    public GameObject Sound_btn, Music_btn;

    public Sprite OnSprite, OffSprite;

    public Slider sensitivity_Slider;

    private bool enable;
    void OnEnable()
    {
        ref_soldier.SetActive(false);
        sensitivity_Slider.value = Game_Controller.Instance.ref_Constants._Get_Sensitivity_Bar();
    }

    void OnDisable()
    {
        ref_soldier.SetActive(true);
    }

	void Start () {
        ChangeSprite();
	}

    public void Set_Sensitivity()
    {
        Game_Controller.Instance.ref_Constants._Set_Sensitivity_Bar(sensitivity_Slider.value);
       
    }

    public void ButtonClicked(string name)
    {

        Debug.Log("name is " + name);
        StartCoroutine(butttonClick(name));
    }

    IEnumerator butttonClick(string name)
    {
        Game_Controller.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "OK":
                // Deactivating this object fires OnDisable, which shows the soldier again.
                this.gameObject.SetActive(false);
                break;

            case "Sound":
                // Passes 1 when the status currently reads true and 0 otherwise; ChangeSprite then
                // redraws from the stored value, so the icon matches what Constants reports.
                if (Game_Controller.Instance.ref_Constants._Get_Sound_Status())
                {
                    Game_Controller.Instance.ref_Constants._Set_Sound_Status(1);
                }else{
                    Game_Controller.Instance.ref_Constants._Set_Sound_Status(0);
                }
                ChangeSprite();
                break;

            case "Music":
                if (Game_Controller.Instance.ref_Constants._Get_Music_Status())
                {
                    Game_Controller.Instance.ref_Constants._Set_Music_Status(1);
                }
                else
                {
                    Game_Controller.Instance.ref_Constants._Set_Music_Status(0);
                }
                ChangeSprite();
                break;

          
        }
    }

    /// <summary>
    /// Runs on Start and after each toggle, but not on enable, so the icons refresh only at those
    /// points.
    /// </summary>
    private void ChangeSprite(){
        if (Game_Controller.Instance.ref_Constants._Get_Music_Status())
        {
            Music_btn.GetComponent<Image>().sprite = OnSprite;
        }
        else
        {
            Music_btn.GetComponent<Image>().sprite = OffSprite;
        }

        if (Game_Controller.Instance.ref_Constants._Get_Sound_Status())
        {
            Sound_btn.GetComponent<Image>().sprite = OnSprite;
        }
        else
        {
            Sound_btn.GetComponent<Image>().sprite = OffSprite;
        }
    }
}
