using UnityEngine;

/// <summary>
/// Shared flags and the saved settings. Sound and music are on by default: a stored 1 turns them
/// off and a stored 0 on.
/// </summary>
public class Constants : MonoBehaviour
{
	public static bool isValidPurchase;
	public static bool isDialougeScreen;

	public float default_Sensitivity = 0.5f;

	void Awake ()
	{
		Game_Controller.Instance.ref_Constants = this;
	}

	public float _Get_Sensitivity_Bar ()
	{
		return PlayerPrefs.GetFloat ("Sensitivity", default_Sensitivity);
	}

	public void _Set_Sensitivity_Bar (float value)
	{
		PlayerPrefs.SetFloat ("Sensitivity", value);
	}

	public bool _Get_Sound_Status ()
	{
		return PlayerPrefs.GetInt ("Sound", 0) == 0;
	}

	public void _Set_Sound_Status (int status)
	{
		PlayerPrefs.SetInt ("Sound", status);
	}

	public bool _Get_Music_Status ()
	{
		return PlayerPrefs.GetInt ("Music", 0) == 0;
	}

	/// <summary>
	/// The background music stops or starts at once.
	/// </summary>
	public void _Set_Music_Status (int status)
	{
		PlayerPrefs.SetInt ("Music", status);
		if (_Get_Music_Status ())
		{
			Game_Controller.Instance.ref_soundController.Play_backGroundMusic ();
		}
		else
		{
			Game_Controller.Instance.ref_soundController.ref_AudioSourceBG.Stop ();
		}
	}
}
