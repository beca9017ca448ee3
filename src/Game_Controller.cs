using UnityEngine;

/// <summary>
/// Holds the game's shared state and its screens, which register themselves here. It is kept
/// across scene loads; a copy that a reloaded scene brings is destroyed.
/// </summary>
public class Game_Controller : Singleton<Game_Controller>
{
	public SoundController ref_soundController;
	public Constants ref_Constants;
	public UIScreens ref_UIScreens;
	public TopBarUI ref_TopBarUI;
	public MainMenuUI ref_MainMenuUI;
	public Mission_SelectionUI ref_Mission_SelectionUI;
	public Level_SelectionUI ref_Level_SelectionUI;
	public Store_ScreenUI ref_Store_ScreenUI;
	public Store_Inventroy ref_Store_Inventory;
	public UIController ref_UIController;
	public Scene_Controller ref_Scene_Controller;

	public int selected_Mission;
	public int selected_Level = 1;
	public int totalMissions;
	public int totalLevels;
	public int active_Car_no;
	public int active_weapon_no;

	void Awake ()
	{
		if (Instance != this)
		{
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}
}
