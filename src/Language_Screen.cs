using UnityEngine;
using System.Collections;

/// <summary>
/// Language screen: saves the chosen language as "setlanguage" and goes back to the main menu.
/// </summary>
public class Language_Screen : MonoBehaviour
{
	public void ButtonClicked (string language)
	{
		StartCoroutine (butttonClick (language));
	}

	IEnumerator butttonClick (string language)
	{
		Game_Controller.Instance.ref_soundController._BtnSound ();

		yield return new WaitForSeconds (0.1f);

		PlayerPrefs.SetString ("setlanguage", language);
		ActionHandler.setUIScreen (0);
	}
}
