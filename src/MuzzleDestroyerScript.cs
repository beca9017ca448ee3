/*
 * Destroys its own game object 0.02 seconds after starting.
 */
using UnityEngine;

public class MuzzleDestroyerScript : MonoBehaviour 
{	
	void Start () 
	{
		Destroy(gameObject, 0.02f);
	}
}
