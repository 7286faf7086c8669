/*
 * Shows the end-of-round text once. Every child Text is hidden at start, then revealed on the
 * first frame CubeSpawn reports game over, and the YouSurvived label is filled with the survival
 * time and cube count.
 */
using UnityEngine;
using System;

using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	private Text label;
	private bool bShown;

	private CubeSpawn cubeSpawn;

	// Use this for initialization
	void Start () {

		label = transform.Find("YouSurvived").GetComponent<Text>();

		cubeSpawn = (CubeSpawn)GameObject.FindObjectOfType (typeof(CubeSpawn));

		foreach (Transform child in transform) {
			child.GetComponent<Text>().enabled = false;
		}

		bShown = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (cubeSpawn.IsGameOver() && !bShown) {

			foreach (Transform child in transform) {
				child.GetComponent<Text>().enabled = true;
			}

			TimeSpan interval = TimeSpan.FromSeconds(cubeSpawn.GameTime());
			// For example, 83.45 s gives 1:23.4, because integer division keeps only tenths.
			string label_interval = String.Format("{0:0}:{1:00}.{2:0}", interval.Minutes,interval.Seconds,interval.Milliseconds/100);
			// Counts every object tagged Cube that is still in the scene when the round ends.
			int num_cubes = GameObject.FindGameObjectsWithTag("Cube").Length;

			label.text = String.Format("Time Survived: {0}\nMost Cubes: {1}",label_interval, num_cubes);
			bShown = true;
		}

	}
}
