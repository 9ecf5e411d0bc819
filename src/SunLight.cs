/*
 * Sets the Animator trigger named Action when Action is called.
 */
using UnityEngine;

public class SunLight : MonoBehaviour {

	public void Action(){
		GetComponent<Animator>().SetTrigger("Action");
	}
}
