/*
 * Drives an animal selection screen for the mission held in Game_Controller. When enabled, it
 * reads how many levels are unlocked for that mission from PlayerPrefs. It colours each animal's
 * thumbnail white if unlocked and black if locked, greys the current pick, and previews the first
 * animal. Click_Animal then swaps the preview sprite, shows Next only for unlocked entries and
 * sets a localized name by index.
 */
using UnityEngine;
using UnityEngine.UI;


public class Animal_Selection_Handler : MonoBehaviour {
	private int pre_level_Cliked;
	/// <summary>
	/// Private and never reassigned here, so it keeps its default 0, which OnEnable previews and
	/// click_Effect greys.
	/// </summary>
	private int current_level_Cliked;
	public Text animal_name;
	public Image animal_Image;
	public GameObject Next_Btn;

	[System.Serializable]
	public class Animals_Details
	{
		public string ref_animal_name;
		public Sprite ref_animal_sprite;
		public Image ref_animal_image;
	}
	public Animals_Details[] ref_Animals_Details;

	int availableLevels = 1;
	int selectedMission = 1;


	void OnEnable ()
	{
		// Must be read before Basic_Level_Settings, because getAvailableLevels keys PlayerPrefs by
		// selectedMission.
		selectedMission = Game_Controller.Instance.selected_Mission;
		Basic_Level_Settings ();
		Next_Btn.SetActive (true);
		animal_name.text = ref_Animals_Details [0].ref_animal_name;
		animal_Image.sprite = ref_Animals_Details [0].ref_animal_sprite;
		Click_Animal (current_level_Cliked);

		// Get available levels for mission
		availableLevels = getAvailableLevels(selectedMission);
Debug.Log("JANAB "+current_level_Cliked+" Omar"+pre_level_Cliked);
	}

	//GetAvailableLevels
	int getAvailableLevels(int selectedMission)
	{
		// Falls back to 1 when the key is missing, so on first run the animal at index 0 counts as
		// unlocked.
		return PlayerPrefs.GetInt("Mission" + selectedMission + "Levels", 1);
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Click_Animal (int animal_no)
	{
		animal_Image.sprite = ref_Animals_Details [animal_no].ref_animal_sprite;
		// Postfix increments: Check_Lock gets the clicked index and check_Animal_Name gets index +
		// 1, so animal 0 checks lock 0 and is named through case 1 (stag).
		Check_Lock (animal_no++);
		check_Animal_Name (animal_no++);
	}

	void Check_Lock (int levelno)
	{
		int availableLevels = getAvailableLevels(selectedMission);

		// With 3 unlocked levels, indices 0 to 2 show Next and index 3 hides it.
		if (availableLevels > levelno ) {
			Next_Btn.SetActive (true);
		} else {
			Next_Btn.SetActive (false);
		}

	}

	void Basic_Level_Settings ()
	{
		int availableLevel = getAvailableLevels (selectedMission);

		for (int x = 0; x < ref_Animals_Details.Length; x++) {
			if (x < availableLevel) {
				ref_Animals_Details [x].ref_animal_image.color = Color.white;

			} else {
				ref_Animals_Details [x].ref_animal_image.color = Color.black;
			}
		}

		click_Effect ();
	}

	void click_Effect ()
	{
		int availableLevels = getAvailableLevels (selectedMission);

		for (int x = 0; x < ref_Animals_Details.Length; x++) {
			if (x < availableLevels) {
				ref_Animals_Details [x].ref_animal_image.color = Color.white;
			} else {

			}
		}
		// Runs after the white pass, so the current pick stays grey even though it is unlocked.
		ref_Animals_Details [current_level_Cliked].ref_animal_image.color = Color.gray;
	}

	void check_Animal_Name (int index)
	{
		// Cases run 1 to 11 because the caller passes index + 1; any other value falls back to
		// stag.
		switch (index) {
		case 1:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.stag;
			break;
		case 2:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.lion;
			break;
		case 3:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.elephant;
			break;
		case 4:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.bear;
			break;
		case 5:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.giraffe;
			break;
		case 6:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.wolf;
			break;
		case 7:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.zebra;
			break;
		case 8:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.rhino;
			break;
		case 9:
			animal_name.gameObject.GetComponent<Text_Handler>().txt_Name=Text_Handler.Text_Name.bull;
			break;
		case 10:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.kingkong;
			break;
		case 11:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.dino;
			break;
		default:
			animal_name.gameObject.GetComponent<Text_Handler> ().txt_Name=Text_Handler.Text_Name.stag;
			break;
		}

		// Called after txt_Name is set, so the label refreshes to the newly chosen name.
		animal_name.gameObject.GetComponent<Text_Handler> ().Update_language_Theme_Meta ();
	}
}
