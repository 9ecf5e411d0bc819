/*
 * Adds to a running score and writes it into the object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	public int score;

	public void AddScore(int value) {
		score += value;
		GetComponent<Text>().text = score.ToString();
	}
}
