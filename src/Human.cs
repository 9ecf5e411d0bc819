/*
 * Moves a walker toward the tree at 2 units per second and ends the game when it gets there. A
 * click while the UI's bird flag is set spends that flag and kills it, spawning a point marker and
 * notifying its child BirdTrigger; StartingRun instead sends it back to its spawn point, where it
 * is destroyed.
 */
using UnityEngine;

public class Human : MonoBehaviour {
	private BoxCollider2D boxCollider2D;
	private Animator animator;
	private Score score;
	private float speed =2;
	public bool forward = true;
	private GameObject tree;
	private Quaternion quaternion;
	public int value;
	private UI ui;
	private BirdTrigger birdTrigger;
	public bool fleeing = false;
	Vector2 spawnLocation;
	public bool active = true;
	public bool introMod = false;
	private Player player;
	public GameObject floatingPoint;
	public GameObject scoreField;
	public bool isDead = false;
	

	void Start () {
		floatingPoint = Resources.Load ("HumanPoint") as GameObject ;
		scoreField = GameObject.FindGameObjectWithTag ("ScoreField");
		animator = GetComponent<Animator>();
		spawnLocation = new Vector2 (transform.position.x, transform.position.y);
		ui = GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		tree = GameObject.FindGameObjectWithTag ("Target Ground");
		score = GameObject.FindGameObjectWithTag ("Score").GetComponent<Score> ();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		birdTrigger = gameObject.GetComponentInChildren<BirdTrigger>();
		boxCollider2D = GetComponent<BoxCollider2D>();

		
		// A walker spawned left of world x 0 has its sprite mirrored to face the other way.
		if (transform.position.x < 0) {
			transform.localScale = new Vector3(transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
		}

	}
	
	void Update () {	
		if (active) {
					if (!introMod) {
							if (forward)
									transform.position = Vector2.MoveTowards (new Vector2 (transform.position.x, transform.position.y), new Vector2 (tree.transform.position.x, tree.transform.position.y), speed * Time.deltaTime);

							if (fleeing) {
									transform.position = Vector2.MoveTowards (new Vector2 (transform.position.x, transform.position.y), spawnLocation, speed * Time.deltaTime);
									// Exact equality works for arrival because MoveTowards returns
									// the target itself once it is within one step.
									if (transform.position.x == spawnLocation.x && transform.position.y == spawnLocation.y)
											Destroy (gameObject);

							}
					}
					// The int cast truncates toward zero, so anywhere in the same whole-unit cell
					// counts as reaching the tree, e.g. x 3.9 and 3.1 both give 3; this check also
					// runs in intro mode.
					if ((int)transform.position.x == (int)tree.transform.position.x && (int)transform.position.y == (int)tree.transform.position.y){
						player.GameOver();
						Destroy(gameObject);
					}
		}
	
	}
	
	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0) && ui.bird && !isDead ){
			ui.bird = false;
			Dead();
		}	
		
	}
	
	public void Dead(){
		GameObject clone = Instantiate (floatingPoint, transform.position, Quaternion.identity) as GameObject ;
		clone.transform.parent = scoreField.transform;
		isDead = true;
		boxCollider2D.isTrigger = true;
		forward = false;
		animator.SetInteger("AnimState",1);
		birdTrigger.AssaultTriggerred();
	}

	public void StartingRun(){
		// the man are running
		fleeing = true;
		animator.SetInteger("AnimState",2);
		// Negating the x scale mirrors the sprite for the run back.
		transform.localScale = new Vector3(transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
	}
}
