/*
 * Plays DummyDown on every frame while isShot is true.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour 
{
	public bool isShot;
	
	void Update () 
	{
		if(isShot)
			gameObject.GetComponent<Animation>().Play("DummyDown");
	}
}
