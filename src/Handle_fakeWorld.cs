using UnityEngine;

/// <summary>
/// The menu's 3-D backdrop. Its own object stays active so that it can be found by name.
/// </summary>
public class Handle_fakeWorld : MonoBehaviour
{
	public GameObject ref_world;

	public void is_worldActive (bool status)
	{
		ref_world.SetActive (status);
	}
}
