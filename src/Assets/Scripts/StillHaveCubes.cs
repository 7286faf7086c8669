using UnityEngine;

public class StillHaveCubes : MonoBehaviour {
	/// <summary>
	/// Number of colliders currently inside this trigger; each enter must be paired with an exit.
	/// </summary>
	public float cubeCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void OnTriggerEnter(Collider other) {
		cubeCount++;
	}
	public virtual void OnTriggerStay(Collider other) {

	}
	public virtual void OnTriggerExit(Collider other) {
		cubeCount--;
	}
}
