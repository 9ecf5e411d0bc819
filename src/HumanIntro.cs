/*
 * Intro human that walks toward the "Target Ground" object and calls player.GameOver whenever its
 * truncated integer position matches that object's. Clicking it with the bird tool while it still
 * walks forward clears the flag and runs Dead. Dead notifies IntroMaster, stops the walk, plays
 * AnimState 1, adds value to the score and calls AssaultTriggerred on the child BirdTrigger.
 * StartingRun then flips the sprite, plays AnimState 2 and sets fleeing, after which Update walks
 * it back to its spawn point and destroys it there.
 */
using UnityEngine;

public class HumanIntro : MonoBehaviour {
	private float speed = 2.0f;
	Animator animator;
	Score score;
	GameObject tree;
	Quaternion quaternion;
	public int value;
	UI ui;
	BirdTrigger birdTrigger;
	public bool fleeing;
	public bool forward = true;
	Vector2 spawnLocation;
	public bool introMod;
	Player player;
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator>();
		spawnLocation = new Vector2(transform.position.x, transform.position.y);
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		tree = GameObject.FindGameObjectWithTag("Target Ground");
		score =GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
		player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		birdTrigger = gameObject.GetComponentInChildren<BirdTrigger>();
		if (transform.position.x < 0) {
			transform.localScale = new Vector3(transform.localScale.x*-1,transform.localScale.y,transform.localScale.z);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!introMod) {
			if (forward) {
				transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), new Vector2(tree.transform.position.x, tree.transform.position.y), speed * Time.deltaTime);
			}
			if (fleeing) {
				transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), spawnLocation, speed * Time.deltaTime);
				// Exact float equality works here because MoveTowards returns the target itself
				// once the remaining distance is within one step.
				if (transform.position.x == spawnLocation.x) {
					if (transform.position.y == spawnLocation.y) {
						Destroy(gameObject);
					}

				}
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
			if (ui.bird && forward) {
				ui.bird = false;
				Dead();
			}
		}
	}

	public void Dead(){
		IntroMaster introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
		introMaster.ActivatedNextButton ();
		forward = false;
		animator.SetInteger("AnimState", 1);
		score.AddScore(value);
		birdTrigger.AssaultTriggerred();
	}


	public void StartingRun() {
		fleeing = true;
		animator.SetInteger ("AnimState", 2);
		transform.localScale = new Vector3(transform.localScale.x*-1,transform.localScale.y,transform.localScale.z);
	}
}
