/*
 * Moves the player across a tilting platform and makes it jump. Update reads input, clamps the
 * local position to ±limit and starts jumps. FixedUpdate pushes the parent Rigidbody down at the
 * player's position so the platform tilts, animates the first child's jump, and on landing adds a
 * strong push with a splash and a thud.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	public AudioSource jumpnoise;
	public AudioSource thudnoise;
	
	public float speed = 1.0f;
	public float limit = .48f;
	public float weight = 1.0f;
	public float jumpDuration = 0.5f;
	public float jumpForce = 1.0f;
	
	private Rigidbody rbPlane;
	private Transform cylinder;
	private ParticleSystem splash;
	
	private CubeSpawn cubeSpawn;
	
	private float jumpTime = 0.0f;
	
	// Use this for initialization
	void Start () {
		
		rbPlane = transform.parent.gameObject.GetComponent<Rigidbody> ();
		cylinder = transform.GetChild(0);
		splash = transform.GetChild(1).GetComponent<ParticleSystem> ();
		cubeSpawn = (CubeSpawn)GameObject.FindObjectOfType (typeof(CubeSpawn));
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only input stops at game over; FixedUpdate keeps applying weight.
		if (cubeSpawn.IsGameOver ())
			return;
		
		
		Vector3 posit = transform.localPosition;
		posit.x += (Input.GetAxis ("Horizontal")) * speed * Time.deltaTime;
		posit.z += (Input.GetAxis ("Vertical")) * speed * Time.deltaTime;
		
		if (posit.x >= limit)
			posit.x = limit;
		if (posit.z >= limit)
			posit.z = limit;
		if (posit.x <= -limit)
			posit.x = -limit;
		if (posit.z <= -limit)
			posit.z = -limit;
		
		transform.localPosition = posit;
		if (jumpTime <= 0.0f && (Input.GetKeyDown ("space") || Input.GetKeyDown ("joystick button 0"))) {
			jumpnoise.Play();
			jumpTime = 1.0f;
		}
	}
	
	void FixedUpdate() {
		rbPlane.AddForceAtPosition (weight * -transform.up, transform.position);
		
		Vector3 posit = cylinder.localPosition;
		
		// The 0.6 is removed and re-added so the child rests at local height 0.6 plus the jump
		// arc.
		posit.y -= .6f;
		
		if (jumpTime > 0.0f) {
			jumpTime -= Time.deltaTime/jumpDuration;
			// This is a parabola over jumpTime from 1 to 0: it is 0 at both ends and peaks at 1 at
			// 0.5, so a jumpTime of 0.75 gives 0.75.
			float sharp = 1.0f - (2.0f * jumpTime - 1.0f)*(2.0f * jumpTime - 1.0f);
			posit.y = sharp;
			if(jumpTime < 0.0f) {
				rbPlane.AddForceAtPosition (200.0f*jumpForce*weight * -transform.up, transform.position);
				splash.Play();
				thudnoise.Play();
			}
		}
		else {
			jumpTime = 0.0f;
			posit.y = 0.0f;
		}
		
		posit.y += .6f;
		
		cylinder.localPosition = posit;
		
		
	}
}
