using UnityEngine;

/// <summary>
/// Detaches from its parent 0.1 s after start. Any MapMarker is enabled at 3 s.
/// </summary>
public class Unparent_ME : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("unparent_ME", 0.1f);
		Invoke ("enable_mapMarker", 3);
	}

	void unparent_ME()
	{

		gameObject.transform.parent = null;
		gameObject.SetActive (true);
	}
	void enable_mapMarker()
	{
		if (GetComponent<MapMarker> () != null) {
			GetComponent<MapMarker> ().enabled = true;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
