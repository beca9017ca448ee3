/*
 * Shows one mission sprite object at a time, with Next and Back stepping through the array and
 * wrapping at both ends. Each step plays the click sound, hides the old object and shows the new
 * one. Start shows index 0.
 */
using UnityEngine;

public class change_Mission_Sprites : MonoBehaviour {
	public GameObject [] mission_Sprites;
	int btn_index;

	void Start () {

		btn_index = 0;

		mission_Sprites [btn_index].SetActive (true);


	}



	public void Next_button(){
		Game_Controller.Instance.ref_soundController._BtnSound ();
		btn_index++;
		if (btn_index > mission_Sprites.Length - 1) {

			btn_index = 0;
		}

		// After wrapping to 0 the last object is the one to hide, since btn_index-1 would be -1.
		if (btn_index == 0) {
			mission_Sprites [mission_Sprites.Length - 1].SetActive (false);
			mission_Sprites [btn_index].SetActive (true);
		} else {
			mission_Sprites [btn_index].SetActive (true);
			mission_Sprites [btn_index-1].SetActive (false);
		}
	}


	public void Back_button(){
		Game_Controller.Instance.ref_soundController._BtnSound ();
		btn_index--; 
		if (btn_index < 0) {

			btn_index = mission_Sprites.Length - 1;
		}

		// After wrapping below 0 object 0 is the one to hide, since btn_index+1 would run past the
		// end.
		if (btn_index == mission_Sprites.Length - 1) {
			mission_Sprites [0].SetActive (false);
			mission_Sprites [mission_Sprites.Length - 1].SetActive (true);
		} else {

			mission_Sprites [btn_index+1].SetActive (false);
			mission_Sprites [btn_index].SetActive (true);
		}
	}

}
