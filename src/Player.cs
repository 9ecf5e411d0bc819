/*
 * Adds meter points toward maxMeter. Reaching it resets the meter to zero, raises phase, and tells
 * the tree, found by tag in Start, to change state.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public int phase = 1;
	public int meter;
	public int maxMeter;
	public GameObject gameOver;
	TreeIntro tree;

	// Use this for initialization
	void Start () {
		tree = GameObject.FindGameObjectWithTag("Tree").GetComponent<TreeIntro>();
	}

	public void AddMeter(int value) {
		meter += value;
		if (meter >= maxMeter) {
			meter = 0;
			phase++;
			tree.ChangeState();
		}
	}

	public void GameOver() {
		gameOver.SetActive(true);
		Time.timeScale = 0;
	}
}
