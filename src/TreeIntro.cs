using UnityEngine;

/// <summary>
/// Intro tree that ChangeState steps through growth stages, using the Animator "change" parameter
/// and the FlowerFruit components of its children, which are collected at Start.
/// </summary>
public class TreeIntro : MonoBehaviour {
	public int i =0;
	Animator animator;
	public bool growing;
	FlowerFruit[] flowerFruits;

	// Use this for initialization
	void Start () {
		animator =  GetComponent<Animator>();
		flowerFruits =  GetComponentsInChildren<FlowerFruit>();
	}

	// Update is called once per frame
	void Update () {

	}

	public void ChangeState(){
		if (i == 5) {
			SpawnFlower();
			TakenAll();
			i++;
		} else if (i == 6) {
			Rippen();
			i = 5;
		} else {
			// i is incremented before use, so from i = 0 the counter becomes 1 and "change" is set
			// to 2. Once i reaches 5, calls alternate between spawning flowers (i goes to 6) and
			// ripening them (i goes back to 5).
			animator.SetInteger("change",++i+1);
			growing = true;
		}
	}

	public void StopGrowing() {
		growing = false;
	}

	public void SpawnFlower(){
		foreach(FlowerFruit flowerFruit in flowerFruits) {
			flowerFruit.Dead();
		}
		foreach(FlowerFruit flowerFruit in flowerFruits) {
			flowerFruit.Spawn();
		}
	}

	public void Rippen(){
		foreach(FlowerFruit flowerFruit in flowerFruits) {
			flowerFruit.Rippen();
		}
	}

	public void TakenAll() {
		foreach(FlowerFruit flowerFruit in flowerFruits) {
			if (flowerFruit.rippen) {flowerFruit.Dead();}
		}
	}
}
