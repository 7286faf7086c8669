/*
 * Writes CubeSpawn's game time to this object's Text every frame as m:ss.d. Because gameTime stops
 * advancing at game over, the display freezes there.
 */
using UnityEngine;
using System;

using UnityEngine.UI;

public class Timer : MonoBehaviour {
	private Text label;

	private CubeSpawn cubeSpawn;

	// Use this for initialization
	void Start () {
		
		label = gameObject.GetComponent<Text>();

		cubeSpawn = (CubeSpawn)GameObject.FindObjectOfType (typeof(CubeSpawn));
	}
	
	// Update is called once per frame
	void Update () {

		TimeSpan interval = TimeSpan.FromSeconds (cubeSpawn.GameTime());
		label.text = String.Format("{0:0}:{1:00}.{2:0}", interval.Minutes,interval.Seconds,interval.Milliseconds/100);
		

	}
}
