using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top bar: gold, gems and a button that is hidden while the main menu is left.
/// </summary>
public class TopBarUI : MonoBehaviour
{
	public Text ref_Gold_Text;
	public Text ref_Gems_Text;
	public GameObject ref_Button;

	void Awake ()
	{
		Game_Controller.Instance.ref_TopBarUI = this;
	}

	public void ChangeButton ()
	{
		ref_Button.SetActive (!ref_Button.activeSelf);
	}
}
