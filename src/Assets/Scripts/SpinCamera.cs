using UnityEngine;

public class SpinCamera : MonoBehaviour {
	public float spinspeed = 20.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Yaw at spinspeed degrees per second, independent of frame rate.
		transform.Rotate (0.0f, spinspeed * Time.deltaTime, 0.0f);
	}
}
