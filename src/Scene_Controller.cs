using UnityEngine;

/// <summary>
/// The game scene: shows the selected level, knows where the player is, and completes the level
/// when its last enemy dies, saving the progress that opens the next level or mission.
/// </summary>
public class Scene_Controller : MonoBehaviour
{
	public GameObject ref_joystic;
	public bool EnemyAggresiveMode;
	public Transform player_fake_pos;
	public Transform player_LookAT;
	public Transform player_hit_PT;

	/// <summary>
	/// Level roots in level order: level 1 is index 0.
	/// </summary>
	public GameObject[] ref_levels;

	private int enemies_Left;

	void Awake ()
	{
		Game_Controller.Instance.ref_Scene_Controller = this;
	}

	void Start ()
	{
		int level_index = Game_Controller.Instance.selected_Level - 1;
		for (int i = 0; i < ref_levels.Length; i++)
		{
			ref_levels [i].SetActive (i == level_index);
		}
		if (level_index >= 0 && level_index < ref_levels.Length)
		{
			GameObject level = ref_levels [level_index];
			enemies_Left = level.GetComponentsInChildren<Enemy_AI_Human> ().Length + level.GetComponentsInChildren<Enemy_AI_Human1> ().Length;
		}
	}

	public Transform get_Player_LookAT ()
	{
		return player_LookAT;
	}

	public Transform get_Player_hit_PT ()
	{
		return player_hit_PT;
	}

	public void enemie_Died ()
	{
		enemies_Left--;
		if (enemies_Left != 0)
		{
			return;
		}

		Game_Controller controller = Game_Controller.Instance;
		int mission = controller.selected_Mission;
		int level = controller.selected_Level;
		string levels_Key = "Mission" + mission + "Levels";
		if (level < ref_levels.Length)
		{
			PlayerPrefs.SetInt (levels_Key, System.Math.Max (PlayerPrefs.GetInt (levels_Key, 1), level + 1));
		}
		else if (mission + 2 <= controller.totalMissions)
		{
			PlayerPrefs.SetInt ("UnlockedMissions", System.Math.Max (PlayerPrefs.GetInt ("UnlockedMissions", 1), mission + 2));
		}
		controller.ref_UIController.GameCompleted ();
	}
}
