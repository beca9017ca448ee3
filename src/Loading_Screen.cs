using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A loading screen: once shown, it loads the scene named in scene_Name.
/// </summary>
public class Loading_Screen : MonoBehaviour
{
	public string scene_Name;

	void OnEnable ()
	{
		SceneManager.LoadScene (scene_Name);
	}
}
