using UnityEngine;

/// <summary>
/// The menu's screens: one is shown at a time.
/// </summary>
public class UIScreens : MonoBehaviour
{
	public GameObject[] ref_screens;

	void Awake ()
	{
		Game_Controller.Instance.ref_UIScreens = this;
	}

	public void setScreen (int index)
	{
		for (int i = 0; i < ref_screens.Length; i++)
		{
			if (i != index)
			{
				ref_screens [i].SetActive (false);
			}
		}
		ref_screens [index].SetActive (true);
	}
}
