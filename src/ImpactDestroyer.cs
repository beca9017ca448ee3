using UnityEngine;

/// <summary>
/// Removes the impact object 30 seconds after it spawns.
/// </summary>
public class ImpactDestroyer : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject, 30);
	}
}
