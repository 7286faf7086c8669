/*
 * Uses the same spawning loop as the main spawner, without its tilt logic. It drops one Cube
 * prefab on start, then one every 4.5–5.5 seconds, at height 15 within ±3.5.
 */
using UnityEngine;

public class DummyCubeSpawn : MonoBehaviour {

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
		
		
		timeUntilNextCube -= Time.deltaTime;
		
		if (timeUntilNextCube < 0.0f) {
			SpawnACube ();
			timeUntilNextCube = 4.5f + Random.value;
		}
		
		}
	
	void SpawnACube () {
		if (gameOver)
			return;
		GameObject.Instantiate ((GameObject)Resources.Load ("Cube"), new Vector3 (Random.Range (-3.5f, 3.5f), 15.0f, Random.Range (-3.5f, 3.5f)), Quaternion.identity);
	}	
	
	public virtual void OnTriggerEnter(Collider other) {

		// Objects entering the trigger are destroyed here, whereas the main spawner moves fallen
		// cubes back up.
		Object.Destroy (other.gameObject);
		
	}
}
