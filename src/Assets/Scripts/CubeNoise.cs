using UnityEngine;

public class CubeNoise : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter () {
		// Random.value is in [0,1], so each hit plays at a pitch between 0 and 30.
		this.GetComponent<AudioSource> ().pitch = 30.0f * Random.value;
		this.GetComponent<AudioSource> ().Play ();
	}
}
