/*
 * Each time the object is enabled, sets the title image from the language name stored under the
 * "setlanguage" PlayerPrefs key. tittle_Sprites is indexed in the fixed order English, Chinese,
 * Dutch, Japanese, Portuguese, French, Arabic, so it needs at least seven entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class tittle_Change_Sprite : MonoBehaviour {

	public Image Tittle_Image;
	public Sprite [] tittle_Sprites;


	void OnEnable () {

		// Matching is exact and case-sensitive. A missing key, or any language not listed, falls
		// to the default branch and uses sprite 0, the same sprite as English.
		switch (PlayerPrefs.GetString("setlanguage")) {

		case "English":
			{
				Tittle_Image.sprite = tittle_Sprites [0];
				Debug.Log ("the tittle updated value is 0");
				break;
			}

		case "Chinese":
			{
				Tittle_Image.sprite = tittle_Sprites [1];
				Debug.Log ("the tittle updated value is 1");
				break;
			}
		case "Dutch":
			{
				Tittle_Image.sprite = tittle_Sprites [2];
				Debug.Log ("the tittle updated value is 2");
				break;
			}
		case "Japanese":
			{
				Tittle_Image.sprite = tittle_Sprites [3];
				Debug.Log ("the tittle updated value is 3");
				break;
			}
		case "Portuguese":
			{
				Tittle_Image.sprite = tittle_Sprites [4];
				Debug.Log ("the tittle updated value is 4");
				break;
			}
		case "French":
			{
				Tittle_Image.sprite = tittle_Sprites [5];
				Debug.Log ("the tittle updated value is 5");
				break;
			}
		case "Arabic":
			{
				Tittle_Image.sprite = tittle_Sprites [6];
				Debug.Log ("the tittle updated value is 6");
				break;
			}

		default:
			{
				Tittle_Image.sprite = tittle_Sprites [0];
				Debug.Log ("the tittle updated default value is 0");
				break;
			}

		} 

	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
