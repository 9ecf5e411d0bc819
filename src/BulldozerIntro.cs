/*
 * Intro version of the bulldozer that drives toward the "Target Ground" object and calls
 * player.GameOver when its truncated integer position matches. It does not destroy itself on
 * arrival, so the call repeats on each frame it stays on that cell. Clicking it while the wrench
 * flag is set clears the flag and runs Dead. Dead tells IntroMaster to activate its next button,
 * adds value to the score and plays the two-stage explosion before the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BulldozerIntro : MonoBehaviour {
	private float speed = 2.0f;
	Score score;
	GameObject tree;
	Quaternion quaternion;
	public int value;
	UI ui;
	Animator animator;
	public bool moving = true;
	public bool introMod;
	public bool dead;
	Player player;
	// Use this for initialization
	void Start () 
	{
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		tree = GameObject.FindGameObjectWithTag("Target Ground");
		score =GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
		animator = GetComponent<Animator>();
		player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		if (transform.position.x < 0) {
			transform.localScale = new Vector3(transform.localScale.x*-1,transform.localScale.y,transform.localScale.z);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!introMod) {
			if (!dead && moving) {
				transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), new Vector2(tree.transform.position.x, tree.transform.position.y), speed * Time.deltaTime);
			}
		}
		if ((int)transform.position.x == (int)tree.transform.position.x) {
			if ((int)transform.position.y == (int)tree.transform.position.y) {
				player.GameOver();
			}
		}
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			// The dead flag stops a second wrench click from adding the score twice.
			if (ui.wrench && !dead) {
				ui.wrench = false;
				Dead();
		}
		}
	}
		
	public void Dead(){
		IntroMaster introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
		introMaster.ActivatedNextButton ();
		dead = true;
		score.AddScore(value);
		animator.SetInteger("AnimState",1);
		StartCoroutine(Explode());
	}

	IEnumerator Explode(){
		yield return new WaitForSeconds(2);
		animator.SetInteger("AnimState",2);
		foreach (Transform smoke in transform) {
			smoke.gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(2);
		Destroy (gameObject);
	}
}
