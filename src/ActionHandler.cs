using UnityEngine;

/// <summary>
/// Shortcuts for the menu screens and the top bar.
/// </summary>
public static class ActionHandler
{
	public static void setUIScreen (int index)
	{
		Game_Controller.Instance.ref_UIScreens.setScreen (index);
	}

	/// <summary>
	/// Shows the saved gold and gems on the top bar.
	/// </summary>
	public static void Update_UI ()
	{
		TopBarUI topBar = Game_Controller.Instance.ref_TopBarUI;
		topBar.ref_Gold_Text.text = PlayerPrefs.GetInt ("Gold", 0).ToString ();
		topBar.ref_Gems_Text.text = PlayerPrefs.GetInt ("Gems", 0).ToString ();
	}
}
