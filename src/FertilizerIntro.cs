/*
 * Intro fertilizer patch that advances one phase per spade click. The first click also turns on
 * every child except "LightEffect", and Update shows again1 at phase 1 and again2 at phase 2. The
 * wait flag blocks further clicks until ChangingPhase clears it. Transition starts Glowing, which
 * sets AnimState to phase + 1, turns on LightEffect and hides the Spade child. Dead notifies
 * IntroMaster, adds value to the player meter and destroys the patch.
 */
using UnityEngine;
using System.Collections;

public class FertilizerIntro : MonoBehaviour {
	Player player;
	public int value;
	public bool wait;
	Animator animator;
	public bool interactAble = false;
	public int phase =0;
	UI ui;

	public GameObject again1;
	public GameObject again2;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
		if (phase == 1) {
			again1.SetActive(true);
		}
		if (phase == 2) {
			again2.SetActive(true);
		}
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			if (ui.spade && !wait) {
				wait = true;
				ui.spade = false;
				if (phase == 0) {
					foreach (Transform child in transform) {
						if ((child.gameObject.name != "LightEffect")) {
							child.gameObject.SetActive(true);
						}
					}
				}

				phase++;
				animator.SetInteger ("AnimState", phase);
			}
		}
	}

	public void Transition () {
		StartCoroutine(Glowing());
	}

	public void Dead(){
		IntroMaster introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
		introMaster.ActivatedNextButton ();
		player.AddMeter(value);
		Destroy(gameObject);
	}
		
	public void ChangingPhase() {
		wait = false;
	}

	IEnumerator Glowing() {
		animator.SetInteger("AnimState",phase+1);
		foreach (Transform child in transform) {
			if (child.gameObject.name == "LightEffect") {
				child.gameObject.SetActive(true);
			}
			if (child.gameObject.name == "Spade") {
				child.gameObject.SetActive(false);
			}
		}
		yield return new WaitForSeconds(10);
	}
}
