/*
 * Sets the Animator's AnimState to 1 on Spawn, 2 on Rippen and 0 on Dead. rippen is true only
 * after Rippen.
 */
using UnityEngine;

public class FlowerFruit : MonoBehaviour {
	public bool rippen;

	public void Spawn(){
		rippen = false;
		GetComponent<Animator>().SetInteger("AnimState", 1);
	}

	public void Rippen(){
		rippen = true;
		GetComponent<Animator>().SetInteger("AnimState", 2);
	}

	public void Dead(){
		rippen = false;
		GetComponent<Animator>().SetInteger("AnimState", 0);
	}
}
