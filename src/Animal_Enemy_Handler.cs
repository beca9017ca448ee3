using UnityEngine;

public class Animal_Enemy_Handler : MonoBehaviour {

	[HideInInspector]
	public bool isEnemy_Near_to_Player;
	public GameObject Enemy_Destination;
	// Use this for initialization
	void Start () {
		isEnemy_Near_to_Player = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The destination is refreshed every frame while the flag is set, so the agent follows a
		// moving target.
		if (isEnemy_Near_to_Player)
		{
			gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().destination = Enemy_Destination.transform.position;
		}
	}
}
