/*
 * Shows all its child objects, the hidden crows included, when AssaultTriggerred runs.
 */
using UnityEngine;

public class BirdTrigger : MonoBehaviour {

	public void AssaultTriggerred(){
		foreach (Transform crow in transform) {
			crow.gameObject.SetActive (true);
		}
	}
}
