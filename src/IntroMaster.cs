/*
 * Shows the tutorial steps one at a time. Start hides all steps but the current one. Each
 * ChangeScene hides that step and shows the next, and after the last it loads level 2.
 */
using UnityEngine;

public class IntroMaster : MonoBehaviour {
	public GameObject[] steps;
	public GameObject nextButton;
	int step;

	// Use this for initialization
	void Start () {
		foreach (GameObject stepObject in steps) {
			stepObject.SetActive(false);
		}
		steps[step].SetActive(true);
	}

	public void ActivatedNextButton() {
		nextButton.SetActive(true);
	}

	public void ChangeScene() {
		nextButton.SetActive(false);
		steps[step].SetActive(false);
		step++;
		if (step < steps.Length) {
			steps[step].SetActive(true);
		} else {
			Application.LoadLevel(2);
		}
	}
}
