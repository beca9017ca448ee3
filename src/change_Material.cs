using UnityEngine;

public class change_Material : MonoBehaviour {

	public Material[] ref_matType;
	public Texture[] ref_matTexture_body;
	// Use this for initialization
	void Start () {
		// Gives material slots 2 and 3 a random texture. The renderer needs at least four
		// materials and both arrays must be non-empty.
		GetComponent<SkinnedMeshRenderer> ().materials [2].mainTexture = ref_matType [Random.Range (0, ref_matType.Length)].mainTexture;

		GetComponent<SkinnedMeshRenderer> ().materials [3].mainTexture = ref_matTexture_body [Random.Range (0, ref_matTexture_body.Length)];


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
