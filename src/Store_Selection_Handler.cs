/*
 * Drives a store screen with a weapon tab and a medikit tab, showing the selected item's name,
 * sprite and price. Weapon ownership is read from PlayerPrefs, keyed by the sub-type names in
 * ref_store_Setting.ref_Inventory_Types[1] (value 1 means owned). Weapon list tiles are coloured
 * white for the selection, grey for owned and cyan for unowned. isweaponactive, set by
 * Clicks_Handler, decides what Buy_Click does. A weapon purchase goes through Game_Controller's
 * store inventory and then opens a success or failure popup. A medikit purchase is handed to
 * Store_ScreenUI on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_Selection_Handler : MonoBehaviour {


	public Text Object_name;
	public Image Object_Image;

	public GameObject Buy_Objects;
	public Text object_price;
	/// <summary>
	/// Id of the selected weapon, copied from ref_weapon_id but then used as an index into
	/// ref_weapons_Details and the inventory sub-types, so lookups only reach the clicked entry
	/// when each id equals its array position.
	/// </summary>
	int temp_weapon_no;
	/// <summary>
	/// Id of the selected medikit, passed unchanged to Store_ScreenUI.SubItemClicked when buying.
	/// </summary>
	int temp_medikit_no;

	[HideInInspector]
	public bool isweaponactive;

	/// <summary>
	/// Entry 1 of ref_Inventory_Types is read as the weapon list, so its sub-types are indexed in
	/// parallel with ref_weapons_Details.
	/// </summary>
	public Store_Inventroy ref_store_Setting;

	public GameObject Continue_Btn;

	public weapons_Details[] ref_weapons_Details;

	[System.Serializable]
	public class weapons_Details{

		public string ref_weapon_name;
		public int ref_weapon_id;
		public int ref_price;
		public Sprite ref_weapon_sprite;
		public Image ref_weapon_image;
	}

	public Medikit_Details[] ref_Medikit_Details;

	[System.Serializable]
	public class Medikit_Details{

		public string ref_medikit_name;
		public int ref_medikit_id;
		public int ref_medikit_price;
		public Sprite ref_medikit_sprite;
		public Image ref_medikit_image;
	}

	/// <summary>
	/// Indices into ref_Medikit_Details used only for tile highlighting; both start at 0.
	/// </summary>
	int previous_medikit;
	int current_medikit;


	public GameObject ref_buy_Popup;
	public GameObject ref_fail_buy_Popup;
	public GameObject ref_comp_buy_Popup;


	/// <summary>
	/// Runs on every enable, so the screen always reopens on the weapon tab with weapon 0 selected.
	/// click_Weapon_Effect then recolours the tiles, turning tile 0 white because temp_weapon_no is
	/// 0.
	/// </summary>
	void OnEnable () {

		temp_weapon_no = 0;
		Clicks_Handler ("Weapon");
		click_Weapon_Effect ();
		Buy_Objects.SetActive (false);
	}
	void Start () {

		// All three purchase popups start hidden, and only Buy_Click opens them.
		ref_buy_Popup.SetActive (false); 
		ref_fail_buy_Popup.SetActive (false);
		ref_comp_buy_Popup.SetActive (false);

		// Preselects weapon number 1, the weapon index 0 shown on opening, under the +1 mapping in
		// Click_weapon.
		Game_Controller.Instance.active_weapon_no = 1;

	}
		
	void Update () {
		
	}
		

	/// <summary>
	/// weapon_no is a zero-based tile index, while active_weapon_no is stored one-based. For
	/// example, clicking index 2 sets it to 3.
	/// </summary>
	public void Click_weapon(int weapon_no){
		Debug.Log ("click weapon");
		Game_Controller.Instance.ref_soundController._BtnSound ();
		
		Game_Controller.Instance.active_weapon_no = weapon_no + 1;


		Object_name.text = ref_weapons_Details [weapon_no].ref_weapon_name;
		Object_Image.sprite = ref_weapons_Details [weapon_no].ref_weapon_sprite;
		Object_Image.SetNativeSize ();

		temp_weapon_no = ref_weapons_Details [weapon_no].ref_weapon_id;

		// A stored 1 under the weapon's sub-type name marks it as owned; a missing key reads as 0,
		// which means not owned.
		if (PlayerPrefs.GetInt (ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [weapon_no].inventory_Sub_name, 0) == 1) {

			ref_weapons_Details [weapon_no].ref_weapon_image.color = Color.white;


			// For an owned weapon, Continue appears only when the main menu's play button led
			// here.
			if (Game_Controller.Instance.ref_MainMenuUI.isplaypressed) {
				
				Debug.Log ("1st");
				Continue_Btn.SetActive (true);

			} else {

				Debug.Log ("2nd");
				Continue_Btn.SetActive (false);
			}


			Debug.Log ("3rd");
			Buy_Objects.SetActive (false);


		} else {

			Continue_Btn.SetActive (false);

			// For an unowned weapon the displayed price comes from the inventory sub-type entry,
			// not from ref_weapons_Details.
			ref_weapons_Details [weapon_no].ref_weapon_image.color = Color.cyan;
			object_price.text = ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [weapon_no].price
				.ToString ();
			Buy_Objects.SetActive (true);
		
		}

		// Recolours every tile afterwards, replacing the white or cyan set above.
		click_Weapon_Effect ();
		
	}
		

	/// <summary>
	/// Colours owned weapons grey and unowned ones cyan, then makes the selected tile white. For
	/// example, with weapons 0 and 1 owned and temp_weapon_no 2, the tiles become grey, grey,
	/// white.
	/// </summary>
	void click_Weapon_Effect(){

		for (int a = 0; a < ref_weapons_Details.Length; a++) {

			if (PlayerPrefs.GetInt (ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [a].inventory_Sub_name, 0) == 1) {
				
				ref_weapons_Details [a].ref_weapon_image.color = Color.grey;
			
			} else {

				ref_weapons_Details [a].ref_weapon_image.color = Color.cyan;
			}

		}

		ref_weapons_Details [temp_weapon_no].ref_weapon_image.color = Color.white;
	}



	/// <summary>
	/// Moves the highlight: the old current index becomes previous and turns gray, then the clicked
	/// index becomes current and turns white.
	/// </summary>
	public void click_Medikit(int medikitno){

		Game_Controller.Instance.ref_soundController._BtnSound ();

		Object_name.text = ref_Medikit_Details [medikitno].ref_medikit_name;
		Object_Image.sprite = ref_Medikit_Details [medikitno].ref_medikit_sprite;
		Object_Image.SetNativeSize ();

		temp_medikit_no = ref_Medikit_Details [medikitno].ref_medikit_id;
		object_price.text = ref_Medikit_Details [medikitno].ref_medikit_price.ToString();


		previous_medikit = current_medikit;
		ref_Medikit_Details [previous_medikit].ref_medikit_image.color = Color.gray;

		current_medikit = medikitno;
		ref_Medikit_Details [current_medikit].ref_medikit_image.color = Color.white;


	}


	/// <summary>
	/// For each weapon, an unowned entry hides Continue, while an owned selected weapon shows
	/// Continue again and hides the buy panel. With a non-empty list, Continue therefore ends up
	/// visible exactly when the selected weapon is owned. click_Weapon_Effect then overrides the
	/// tile colours set in the loop.
	/// </summary>
	public void Basic_Store_Settings(){

		Debug.Log ("basic store setting");

		for (int a = 0; a < ref_weapons_Details.Length; a++) {
			if (PlayerPrefs.GetInt (ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [a].inventory_Sub_name, 0) == 1) {

				Debug.Log ("morven1");
				ref_weapons_Details [a].ref_weapon_image.color = Color.white;

			} else {

				Debug.Log ("morven2");
				Continue_Btn.SetActive (false);

				ref_weapons_Details [a].ref_weapon_image.color = Color.cyan;
			}



			if (PlayerPrefs.GetInt (ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [temp_weapon_no].inventory_Sub_name, 0) == 1) {

				Debug.Log ("morven3");
				Buy_Objects.SetActive (false);
				Continue_Btn.SetActive (true);


			}

			Debug.Log ("morven4");

		}

		click_Weapon_Effect ();

		// When previous and current are the same index, the second line wins and the tile stays
		// gray.
		ref_Medikit_Details [previous_medikit].ref_medikit_image.color = Color.white;
		ref_Medikit_Details [current_medikit].ref_medikit_image.color = Color.gray;

	}

	/// <summary>
	/// Checks that the player can afford ref_price, then records the weapon, spends the gold,
	/// unlocks it under its sub-type name and refreshes gun status, in that order. Either branch
	/// opens the popup with the matching success or failure panel.
	/// </summary>
	public void Buy_Click(){

		Game_Controller.Instance.ref_soundController._BtnSound ();
		Debug.Log ("buy click");


		if (isweaponactive) {

			Debug.Log ("isweaponactive = true");

			if (Game_Controller.Instance.ref_Store_Inventory.isValidPurchase (ref_weapons_Details [temp_weapon_no].ref_price)) {
				


				Game_Controller.Instance.ref_Store_Inventory.Set_WeaponsList (temp_weapon_no);

				Game_Controller.Instance.ref_Store_Inventory.Consume_Total_Gold (ref_weapons_Details [temp_weapon_no].ref_price);

				Game_Controller.Instance.ref_Store_Inventory.unlockWeapon (ref_store_Setting.ref_Inventory_Types [1].ref_Inventory_Sub_Types [temp_weapon_no].inventory_Sub_name);

				Game_Controller.Instance.ref_Store_Inventory.UpdateGunStatus ();
				Debug.Log ("you buy weapon");

				ref_buy_Popup.SetActive (true);
				ref_fail_buy_Popup.SetActive (false);
				ref_comp_buy_Popup.SetActive (true);


			} else {
				Debug.Log ("you don't have money to buy weapon");

				ref_buy_Popup.SetActive (true);
				ref_fail_buy_Popup.SetActive (true);
				ref_comp_buy_Popup.SetActive (false);

			}

		} else {

			// Medikit purchases are handled entirely by the Store_ScreenUI component on this
			// GameObject.
			gameObject.GetComponent<Store_ScreenUI>().SubItemClicked(temp_medikit_no);

		}
	}



	/// <summary>
	/// Switches tabs by button name; any name other than "Weapon" or "Medikit" changes nothing.
	/// </summary>
	public void Clicks_Handler(string Btn_name){

		switch (Btn_name) {

		case "Weapon" : 
			{
				isweaponactive = true;
				Basic_Store_Settings ();
				// Forces Continue on after Basic_Store_Settings, whatever the ownership of the
				// selected weapon.
				Continue_Btn.SetActive (true);
				
				Object_name.text = ref_weapons_Details [0].ref_weapon_name;
				Object_Image.sprite = ref_weapons_Details [0].ref_weapon_sprite;
				Object_Image.SetNativeSize ();

				ref_weapons_Details [0].ref_weapon_image.color = Color.gray;

				Buy_Objects.SetActive (false);
				break;
			}


		case "Medikit":
			{				
				isweaponactive = false;
				Buy_Objects.SetActive (true);
				Continue_Btn.SetActive (false);
				Object_name.text = ref_Medikit_Details [0].ref_medikit_name;
				Object_Image.sprite = ref_Medikit_Details [0].ref_medikit_sprite;
				Object_Image.SetNativeSize ();

				object_price.text = ref_Medikit_Details [0].ref_medikit_price.ToString ();

				// Clears both remembered highlights before graying tile 0; previous_medikit and
				// current_medikit themselves keep their values.
				ref_Medikit_Details [previous_medikit].ref_medikit_image.color = Color.white;
				ref_Medikit_Details [current_medikit].ref_medikit_image.color = Color.white;
				ref_Medikit_Details [0].ref_medikit_image.color = Color.gray;
				break;
			}


		}


	}

	
}
