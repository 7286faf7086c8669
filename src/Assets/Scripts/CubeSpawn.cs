/*
 * Runs the main round: it drops Cube prefabs from above at a rate tied to how level the
 * StillHaveCubes object is, sends anything entering its trigger back up to drop again, and ends
 * the game once no cubes are counted. GameOver, Timer and Player read its state through IsGameOver
 * and GameTime.
 */
using UnityEngine;

public class CubeSpawn : MonoBehaviour {

	private bool gameOver;
	private float gameTime;
	private float timeUntilNextCube;
	private float timeUntil_difficulty = 0.1f;
	public float difficulty = 0.015f;
	private StillHaveCubes stillHaveCubes;

		// Use this for initialization
		void Start () {
				gameOver = false;
				stillHaveCubes = (StillHaveCubes)GameObject.FindObjectOfType (typeof(StillHaveCubes));
				gameTime = 0.0f;
				SpawnACube ();
				timeUntilNextCube = 5.0f;
		}
	
			// Update is called once per frame
			void Update () {
		// The one-second grace lets the first cube reach the counting trigger; once set, gameOver
		// is never cleared, so gameTime freezes.
		if (stillHaveCubes.cubeCount == 0.0f && Time.timeSinceLevelLoad > 1.0f) {
			gameOver = true;
		}
		if(gameOver)
			return;

				gameTime += Time.deltaTime;
		
		// 0 when the platform is upright, 1 at a 90-degree tilt.
		float sinAngle = 1.0f - Vector3.Dot (stillHaveCubes.transform.up.normalized, Vector3.up);
		timeUntilNextCube -= Time.deltaTime;
				if (timeUntilNextCube < 0.0f) {
			// More tilt means fewer spawns: a sinAngle of 0.25 has a square root of 0.5, which
			// gives a 50% chance.
			if (Random.value > Mathf.Sqrt(sinAngle))
					SpawnACube ();
			// At gameTime 20 (log ≈ 3.0), with a level platform and a factor of 1.0, the wait is
			// 50 × 0.15 / 3.0 = 2.5 s.
			timeUntilNextCube = 50.0f * Random.Range(0.25f, 1.75f) * Mathf.Max(Mathf.Sqrt(sinAngle), 0.15f) / Mathf.Log(gameTime);
			Debug.Log(timeUntilNextCube);
						if (timeUntilNextCube > 5.0f) {
				timeUntilNextCube = 4.5f + Random.value;
						}

				}
		
		}

	void SpawnACube () {
		if (gameOver)
			return;
		GameObject.Instantiate ((GameObject)Resources.Load ("Cube"), new Vector3 (Random.Range (-3.5f, 3.5f), 15.0f, Random.Range (-3.5f, 3.5f)), Quaternion.identity);
	}

	public bool IsGameOver () {
		return gameOver;
	}
	public float GameTime () {
		return gameTime;
	}

	public virtual void OnTriggerEnter(Collider other) {
		if(gameOver)
			return;

		// Fallen cubes are moved back to height 15 within ±4.5 and stopped.
		other.transform.position = new Vector3(Random.Range (-4.5f, 4.5f),15.0f, Random.Range (-4.5f, 4.5f));
			
		other.transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;

	}
}
