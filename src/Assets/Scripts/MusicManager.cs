using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour {

	private static MusicManager _instance;

	public static MusicManager instance
	{
		get 
		{
			if(_instance == null)
			{
				// Lazy lookup for callers that run before Awake.
				_instance = GameObject.FindObjectOfType<MusicManager>();

				//Tell unity not to destroy this object when loading a new scene!
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}

	void Awake()
	{
		if(_instance == null)
		{
			//If I am the first instance, make me the Singleton
			_instance = this;
			// Passing a component keeps its whole GameObject across scene loads.
			DontDestroyOnLoad(this);
		}
		else
		{
			//If a Singleton already exists and you find
			//another reference in scene, destroy it!
			if(this != _instance)
			Destroy(this.gameObject);
		}
	}

	public void Play () {		
		GetComponent<AudioSource> ().Play ();
	}

	void Update () {

		// Because this object persists, Enter loads scene 1 from any scene.
		if (Input.GetKeyDown ("return") || Input.GetKeyDown("enter"))
			SceneManager.LoadScene(1);

	}
}
