/*
 * Runs a car selection screen that shows the chosen car's name, sprite and price and toggles
 * between a play button and a buy panel. Ownership is a PlayerPrefs int keyed by the car name (1
 * means owned), and Start always unlocks car 0. Buying spends gold through Game_Controller's store
 * inventory and writes that key. Tiles are white when owned, black when locked and gray for the
 * current car. After a purchase, the Cancel button re-runs click_Car so the play and buy controls
 * match the new ownership.
 */
using UnityEngine;
using UnityEngine.UI;


public class car_selection_Handler : MonoBehaviour {

	public Text car_Name;
	public Image Car_Image;
	 
	/// <summary>
	/// Indices of the previously and currently clicked car tiles; only current_Car is used for
	/// highlighting.
	/// </summary>
	int previous_Car;
	int current_Car;

	public GameObject Buy_Car;
	public Text car_price;
	/// <summary>
	/// Copied from ref_car_id but used as an array index in buy_Car_Btn and Cancel, so each id
	/// should equal its position.
	/// </summary>
	int temp_car_no;

	public GameObject play_Btn;
	public GameObject newlight;


	public car_Details[] ref_car_Details;

	[System.Serializable]
	public class car_Details{

		public string ref_car_name;
		public int ref_car_id;
		public int ref_car_price;
		public Sprite ref_car_sprite;
		public Image ref_car_image;
		public GameObject model;

	}
	/// <summary>
	/// Starts at 1, skipping car 0, which Start always marks as owned.
	/// </summary>
	void Car_lock_Settings(){
	
		for (int a = 1; a < ref_car_Details.Length; a++) {
			
			if (PlayerPrefs.GetInt (ref_car_Details [a].ref_car_name, 0) == 1) {

				ref_car_Details [a].ref_car_image.color = Color.white;

			} else {

				ref_car_Details [a].ref_car_image.color = Color.black;

			}
		}
	}

	void click_Car_Effect(){

		for (int a = 0; a < ref_car_Details.Length; a++) {

			if (PlayerPrefs.GetInt (ref_car_Details [a].ref_car_name, 0) == 1) {

				ref_car_Details [a].ref_car_image.color = Color.white;


			} else {

				ref_car_Details [a].ref_car_image.color = Color.black;
			}
		}

		// After the ownership colours are set, the current car is grayed regardless of whether it
		// is owned.
		ref_car_Details[current_Car].ref_car_image.color = Color.gray;
	}


	public void click_Car(int carno){

		Game_Controller.Instance.ref_soundController._BtnSound ();

		car_Name.text = ref_car_Details [carno].ref_car_name;
		Car_Image.sprite = ref_car_Details [carno].ref_car_sprite;



		previous_Car = current_Car;
		current_Car = carno;
		car_price.text = ref_car_Details [carno].ref_car_price.ToString ();

		temp_car_no = ref_car_Details [carno].ref_car_id;

		// The active car is set on every click, including clicks on locked cars.
		Game_Controller.Instance.active_Car_no = temp_car_no;

		if (PlayerPrefs.GetInt (ref_car_Details [carno].ref_car_name, 0) == 1) {
			
			play_Btn.SetActive (true);
			Buy_Car.SetActive (false);

		} else {
			
			play_Btn.SetActive (false);
			Buy_Car.SetActive (true);

		}

		click_Car_Effect ();
	}


	/// <summary>
	/// On success the car is saved as owned, but the play and buy controls only refresh when
	/// click_Car runs again. The video button is shown only when the player lacks the gold.
	/// </summary>
	public void buy_Car_Btn(){

		Game_Controller.Instance.ref_soundController._BtnSound ();

		int temp_Carprice = ref_car_Details [temp_car_no].ref_car_price;


		if (Game_Controller.Instance.ref_Store_Inventory.isValidPurchase (temp_Carprice)) {

			Game_Controller.Instance.ref_Store_Inventory.Consume_Total_Gold (temp_Carprice);
			PlayerPrefs.SetInt (ref_car_Details[temp_car_no].ref_car_name, 1);

			Buy_Popup.SetActive (true);
			buy_success.SetActive (true);
			buy_fail.SetActive (false);


		} else {

			Video_Btn.SetActive (true);
			Buy_Popup.SetActive (true);
			buy_success.SetActive (false);
			buy_fail.SetActive (true);

		}


	}


	public GameObject Buy_Popup;
	public GameObject buy_success;
	public GameObject buy_fail;
	public GameObject Video_Btn;
	public GameObject Video_Dialouge;
	public GameObject loadingScreen;

	void Start () {

		newlight.SetActive (true);

		// First-run setup gives the player car 0 by writing 1 under its name.
		if (PlayerPrefs.GetInt (ref_car_Details[0].ref_car_name, 0) == 0) {
		
			PlayerPrefs.SetInt (ref_car_Details[0].ref_car_name, 1);
				
		}

		Car_Image.sprite = ref_car_Details [0].ref_car_sprite;

		Buy_Popup.SetActive (false);

		loadingScreen.SetActive (false);

		Buy_Car.SetActive (false);

		// Car_lock_Settings leaves tile 0's colour alone, so click_Car_Effect runs next to colour
		// every tile and gray the current one.
		Car_lock_Settings ();
		click_Car_Effect ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Every button plays the click sound first. Cancel restores the sprite, closes the popup and
	/// re-selects the car to refresh its controls. Store opens UI screen 4, Video shows the video
	/// dialogue, and Play hides newlight and shows the loading screen. Any other name only plays
	/// the sound.
	/// </summary>
	public void other_buttons_Clicks(string btn_name){

		Game_Controller.Instance.ref_soundController._BtnSound ();

		switch (btn_name) {

		case "Cancel":
			{
				Car_Image.sprite = ref_car_Details [current_Car].ref_car_sprite;
				Buy_Popup.SetActive (false);
				buy_success.SetActive (false);
				buy_fail.SetActive (false);
				click_Car (temp_car_no);
				Car_lock_Settings ();
				break;
			}
		case "Store" :  
			{
				Game_Controller.Instance.ref_UIScreens.setScreen (4);
				break;
			}

		case "Video":
			{
				Video_Dialouge.SetActive (true);
				break;
			}
		case "Play":
			{	
				newlight.SetActive (false);

				loadingScreen.SetActive (true);

				break;
			}

		default :
			break;
		

		}



	}
}
