/*
 * Shows one weapon button object at a time from an array, stepping forward or back with
 * wrap-around at both ends. Each step plays the click sound through Game_Controller, hides the
 * previous object and shows the new one. Start shows index 0.
 */
using UnityEngine;

public class Change_Weapons_Button : MonoBehaviour {



	public GameObject [] weapons_Buttons;
	int btn_index;

	void Start () {

		btn_index = 0;
		weapons_Buttons [btn_index].SetActive (true);
	}



	public void Next_button(){
	
		Game_Controller.Instance.ref_soundController._BtnSound ();
		btn_index++;
		if (btn_index > weapons_Buttons.Length - 1) {

			btn_index = 0;
		}

		// After wrapping to 0 the object to hide is the last one, since btn_index-1 would be -1.
		if (btn_index == 0) {
			weapons_Buttons [weapons_Buttons.Length - 1].SetActive (false);
			weapons_Buttons [btn_index].SetActive (true);
		} else {
			weapons_Buttons [btn_index].SetActive (true);
			weapons_Buttons [btn_index-1].SetActive (false);
		}
	}


	public void Back_button(){

		Game_Controller.Instance.ref_soundController._BtnSound ();
		btn_index--; 
		if (btn_index < 0) {

			btn_index = weapons_Buttons.Length - 1;
		}

		// After wrapping below 0 the object to hide is index 0, since btn_index+1 would run past
		// the end.
		if (btn_index == weapons_Buttons.Length - 1) {
			weapons_Buttons [0].SetActive (false);
			weapons_Buttons [weapons_Buttons.Length - 1].SetActive (true);
		} else {

			weapons_Buttons [btn_index+1].SetActive (false);
			weapons_Buttons [btn_index].SetActive (true);
		}
	}
				

	void Update () {
		
	}
}
