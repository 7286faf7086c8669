// The host: it does the Unity player's part on the stand-in engine, playing one second a typed line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Shared by the scene builders and Play: plane is null only while the title scene is up, and
	/// killZone holds the kill zone last built.
	/// </summary>
	public static GameObject plane, killZone;

	/// <summary>
	/// Each line typed is played as one second, and the screen it leaves is printed, until the
	/// input ends.
	/// </summary>
	public static void Main () {
		Launch ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (Play (line));
	}

	public static void Launch () {
		// Built before the first load, which takes it out of the scene.
		GameObject cube = new GameObject ("Cube") { tag = "Cube" };
		cube.AddComponent<Rigidbody> ();
		cube.AddComponent<Collider> ();
		cube.AddComponent<AudioSource> ();
		cube.AddComponent<CubeNoise> ();
		// Registered under "Cube" so that Resources.Load("Cube") returns this template.
		Resources.assets["Cube"] = cube;
		// Index 0 builds the title and index 1 the game, the indices LoadScene takes.
		SceneManager.scenes = new Action[] { Title, Game };
		SceneManager.LoadScene (0);
		MusicManager.instance.Play ();
	}

	static void Title () {
		// Cleared so that Play reports scene 0 and ignores "land" on the title screen.
		plane = null;
		Music ();
		new GameObject ("Main Camera").AddComponent<SpinCamera> ();
		KillZone ().AddComponent<DummyCubeSpawn> ();
		killZone.AddComponent<CubeSpawnTwo> ();
	}

	static void Game () {
		Music ();
		plane = new GameObject ("Plane");
		plane.AddComponent<Rigidbody> ();
		plane.AddComponent<StillHaveCubes> ();
		// The player must be the plane's first child, because Play reads its position with
		// GetChild(0); likewise Cylinder and Splash are the player's children 0 and 1.
		GameObject player = Child ("Player", plane);
		Child ("Cylinder", player);
		Child ("Splash", player).AddComponent<ParticleSystem> ();
		Player script = player.AddComponent<Player> ();
		script.jumpnoise = new GameObject ("Jump").AddComponent<AudioSource> ();
		script.thudnoise = new GameObject ("Thud").AddComponent<AudioSource> ();
		KillZone ().AddComponent<CubeSpawn> ();
		new GameObject ("Timer").AddComponent<Text> ().gameObject.AddComponent<Timer> ();
		GameObject gameOver = new GameObject ("GameOver");
		gameOver.AddComponent<GameOver> ();
		Child ("YouSurvived", gameOver).AddComponent<Text> ();
		Child ("PlayAgain", gameOver).AddComponent<Text> ().text = "Press Enter to play again";
	}

	static void Music () {
		GameObject music = new GameObject ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ();
	}

	static GameObject KillZone () {
		killZone = new GameObject ("KillZone");
		killZone.transform.position = new Vector3 (0.0f, -10.0f, 0.0f);
		return killZone;
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child;
	}

	// Plays a typed line (see README.md) and returns what the screen shows after it.
	public static string Play (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Only these three words count as key presses, and Step clears them after its first frame,
		// so a key is down for one frame of the second.
		Input.keysDown.UnionWith (words.Intersect (new[] { "return", "enter", "space" }));
		float Held (string word) { return words.Contains (word) ? 1.0f : 0.0f; }
		// Axes are rewritten on every line, so a direction lasts one line: "right left" cancels to
		// 0, and "right down" gives 1 and -1.
		Input.axes["Horizontal"] = Held ("right") - Held ("left");
		Input.axes["Vertical"] = Held ("up") - Held ("down");
		// The plane lies at height 0: a cube above it is in the air, and the kill zone is below.
		foreach (GameObject cube in GameObject.FindGameObjectsWithTag ("Cube")) {
			Collider collider = cube.GetComponent<Collider> ();
			Vector3 at = cube.transform.position;
			// Landing needs the game scene and a cube in the air: the cube is set down on the
			// plane, then the plane hears it arrive and the cube hears its collision.
			if (plane != null && words.Contains ("land") && at.y > 0.0f) {
				cube.transform.position = new Vector3 (at.x, 0.0f, at.z);
				plane.SendMessage ("OnTriggerEnter", collider);
				cube.SendMessage ("OnCollisionEnter", collider);
			}
			if (words.Contains ("fall")) {
				// A cube resting on the plane first leaves it; then every cube, landed or not, is
				// moved to the kill zone and reported there.
				if (cube.transform.position.y == 0.0f)
					plane.SendMessage ("OnTriggerExit", collider);
				cube.transform.position = killZone.transform.position;
				killZone.SendMessage ("OnTriggerEnter", collider);
			}
		}
		// 50 frames of 0.02 s each make the one second a line stands for.
		for (int frame = 0; frame < 50; frame++)
			SceneManager.Step ();

		// The screen reads like "scene 1, cubes 1, on plane 0, player 0.25 -0.25", followed by
		// each enabled Text in load order after a bar.
		string screen = "scene " + (plane == null ? 0 : 1) + ", cubes " + GameObject.FindGameObjectsWithTag ("Cube").Length;
		if (plane != null) {
			Vector3 player = plane.transform.GetChild (0).localPosition;
			screen += ", on plane " + plane.GetComponent<StillHaveCubes> ().cubeCount + $", player {player.x:0.00} {player.z:0.00}";
		}
		foreach (Text text in SceneManager.loaded.Select (o => o.GetComponent<Text> ()))
			if (text != null && text.enabled)
				screen += " | " + text.text.Replace ('\n', ' ');
		return screen;
	}
}
