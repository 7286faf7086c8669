// Plays the host's scenes by typed lines; in one class, as the engine's state is shared.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with Launch loading the title
	/// scene again.
	/// </summary>
	public GameTests () { Host.Launch (); }

	/// <summary>
	/// Plays the line once for each second asked for, then counts the tagged cubes; with no seconds
	/// it only counts.
	/// </summary>
	static int Cubes (int seconds = 0, string line = "") {
		for (int second = 0; second < seconds; second++)
			Host.Play (line);
		return GameObject.FindGameObjectsWithTag ("Cube").Length;
	}

	[Fact]
	public void TitleRainsCubesThatFallAway () {
		Assert.Equal (2, Cubes (1));
		foreach (GameObject cube in GameObject.FindGameObjectsWithTag ("Cube")) {
			Vector3 at = cube.transform.position;
			// 12.25 is 3.5 squared, so each cube starts 15 up and within 3.5 of the centre on x
			// and z.
			Assert.True (at.y == 15.0f && at.x * at.x <= 12.25f && at.z * at.z <= 12.25f);
		}
		// At 4, 6, 7 (after a fall), 9 and 12 seconds.
		Assert.Equal (new[] { 2, 4, 0, 1, 3 }, new[] { Cubes (3), Cubes (2), Cubes (1, "fall"), Cubes (2), Cubes (3) });
	}

	[Fact]
	public void SpinCameraTurnsTwentyDegreesASecond () {
		Transform eye = new GameObject ("Eye").transform;
		eye.SetParent (GameObject.FindObjectOfType<SpinCamera> ().transform);
		eye.localPosition = new Vector3 (0.0f, 0.0f, 1.0f);
		// One second at 20 degrees a second turns the eye from (0, 0, 1) to (sin 20°, 0, cos 20°),
		// about (0.342, 0, 0.940).
		Host.Play ("");
		Assert.Equal (0.342f, eye.position.x, 3);
		Assert.Equal (0.940f, eye.position.z, 3);
	}

	[Fact]
	public void ReturnLoadsTheGameAndKeepsTheMusic () {
		MusicManager title = MusicManager.instance;
		Assert.StartsWith ("scene 1", Host.Play ("return"));
		// The title's music object is the only one loaded after the game scene is built, so it
		// outlived the load.
		Assert.Same (title.gameObject, Assert.Single (SceneManager.loaded, o => o.GetComponent<MusicManager> () != null));
		Assert.True (title.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void CubeSpawnReturnsFallenCubesUntilNoneIsOnThePlane () {
		Host.Play ("return");
		CubeSpawn spawn = GameObject.FindObjectOfType<CubeSpawn> ();
		Rigidbody cube = Assert.Single (GameObject.FindGameObjectsWithTag ("Cube")).GetComponent<Rigidbody> ();
		Assert.False (spawn.IsGameOver ());
		cube.velocity = Vector3.up;
		string over = Host.Play ("fall");
		// The fallen cube is expected back at height 15 with its velocity cleared, and with no
		// cube left on the plane the game is over.
		Assert.True (cube.transform.position.y == 15.0f && cube.velocity.y == 0.0f && spawn.IsGameOver ());
		Cubes (5);
		// Five seconds on, the screen is expected to be unchanged.
		Assert.Equal (over, Host.Play (""));
	}

	[Fact]
	public void NoCubeComesToAPlaneOnItsSide () {
		Host.Play ("return");
		Host.Play ("land");
		// Turning the plane 90 degrees about z stands it on its side; ten seconds later the test
		// still expects a single cube.
		Host.plane.transform.Rotate (0.0f, 0.0f, 90.0f);
		Assert.Equal (1, Cubes (10));
	}

	[Fact]
	public void StillHaveCubesCountsCubesLandingAndLeaving () {
		Host.Play ("return");
		Cubes (6, "land");
		StillHaveCubes count = Host.plane.GetComponent<StillHaveCubes> ();
		Assert.Equal (2.0f, count.cubeCount);
		Host.Play ("fall");
		Assert.Equal (0.0f, count.cubeCount);
	}

	[Fact]
	public void PlayerWalksJumpsAndStopsWhenTheGameIsOver () {
		Host.Play ("return");
		Player player = GameObject.FindObjectOfType<Player> ();
		Transform body = player.transform;
		player.speed = 0.25f;
		player.jumpDuration = 1.5f;
		Assert.Contains ("player 0.25 -0.25", Host.Play ("land right down"));
		player.speed = 1.0f;
		Assert.Contains ("player -0.48 0.48", Host.Play ("left up space"));
		Assert.True (player.jumpnoise.isPlaying && body.GetChild (0).localPosition.y > 1.0f && !player.thudnoise.isPlaying);
		Rigidbody plane = Host.plane.GetComponent<Rigidbody> ();
		float force = plane.force.y;
		Host.Play ("");
		Assert.True (player.thudnoise.isPlaying && body.GetChild (1).GetComponent<ParticleSystem> ().isPlaying);
		// The landing is expected to add 50 and 200 downward to the plane's force, which the stub
		// Rigidbody only sums.
		Assert.Equal (force - 50.0f - 200.0f, plane.force.y, 3);
		Host.Play ("fall");
		// Once the game is over, a step right leaves the player where it was.
		Assert.Contains ("player -0.48 0.48", Host.Play ("right"));
	}

	[Fact]
	public void TimerShowsTheGameTime () {
		Host.Play ("return");
		Assert.EndsWith (" | 0:01.9", Host.Play ("land"));
	}

	[Fact]
	public void GameOverShowsTheTimeAndTheCubesOnceTheGameIsOver () {
		Assert.EndsWith (" | 0:00.9", Host.Play ("return"));
		// The second line adds the game-over texts, which show nothing until then.
		Assert.EndsWith (" | 0:00.9 | Time Survived: 0:00.9 Most Cubes: 1 | Press Enter to play again", Host.Play (""));
	}

	[Fact]
	public void CubeNoiseSoundsWhenACubeLands () {
		Host.Play ("return");
		AudioSource sound = Assert.Single (GameObject.FindGameObjectsWithTag ("Cube")).GetComponent<AudioSource> ();
		Host.Play ("land");
		Assert.True (sound.isPlaying && sound.pitch < 30.0f);
	}
}
