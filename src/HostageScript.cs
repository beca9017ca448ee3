/*
 * Replays DummyDown each frame once isShot is set true.
 */
using UnityEngine;

public class HostageScript : MonoBehaviour 
{
	public bool isShot;
	
	void Update () 
	{
		if(isShot)
			gameObject.GetComponent<Animation>().Play("DummyDown");
	}
}
