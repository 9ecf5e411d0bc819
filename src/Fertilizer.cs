/*
 * Gives a clickable object a payout that tracks the player's phase. A click while the UI's spade
 * flag is set spends that flag, reveals children on first use and advances the animation phase;
 * later clicks stay blocked until ChangingPhase clears wait. Transition shows the light effect,
 * and Dead turns the current value into a floating grow point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Fertilizer : MonoBehaviour {
	private Player player;
	public int value ;
	public bool wait;
	private Animator animator;
	public bool interactAble;
	public int phase ;
	public int val1 ;
	public int val2 ;
	public int val3 ;
	public int val4 ;
	public int val5 ;
	public int val6 ;
	public int valFinal ;
	UI ui;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		ui = GameObject.FindGameObjectWithTag ("UI").GetComponent<UI> ();
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Player phases 1 to 6 pick val1 to val6 and anything above 6 picks valFinal; phase 0 or
		// less leaves value unchanged.
		if (player.phase == 1)
				value = val1;
		if (player.phase == 2)
				value = val2;
		if (player.phase == 3)
				value = val3;
		if (player.phase == 4)
				value = val4;
		if (player.phase == 5)
				value = val5;
		if (player.phase == 6)
				value = val6;
		if (player.phase > 6)
			value = valFinal;

	}

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0) && ui.spade && !wait){
			wait = true;
			ui.spade = false;
			// Only the first click reveals the children, and LightEffect stays hidden until
			// Glowing turns it on.
			if (phase == 0)
						foreach (Transform child in transform) {
								if (child.gameObject.name != "LightEffect")
										child.gameObject.SetActive (true);
						}
			phase ++;
			animator.SetInteger ("AnimState", phase);
		}	
		
	}

	public void Transition(){
		StartCoroutine (Glowing ());
	}
	
	public void Dead(){
		GameObject floatingPoint = Resources.Load ("GrowPoint") as GameObject ;
		GameObject scoreField = GameObject.FindGameObjectWithTag ("GrowField");
		GameObject clone = Instantiate (floatingPoint, transform.position, Quaternion.identity) as GameObject ;
		
		clone.transform.parent = scoreField.transform;
		FloatingPoint point = clone.GetComponent <FloatingPoint> ();
		// growPoint is set before the clone's Start runs, since Start uses it to pick the
		// GrowField target and Dead uses it to credit the meter.
		point.growPoint = true;
		point.value = value;
		Destroy(gameObject);
	}

	public void ChangingPhase(){
		wait = false;
	}


 IEnumerator Glowing(){
		animator.SetInteger ("AnimState", phase + 1);
		foreach (Transform child in transform) {
			if (child.gameObject.name == "LightEffect")
				child.gameObject.SetActive (true);
			
			if(child.gameObject.name == "Spade")
				child.gameObject.SetActive (false);
		}
		yield return new WaitForSeconds(10f);

	}
}
