/*
 * Flies a score marker toward a UI field and, on arrival, credits its value to Score, or to the
 * player's meter when growPoint is set.
 */
using UnityEngine;

public class FloatingPoint : MonoBehaviour {
	private Player player;
	private Score score;
	public GameObject scoreUI;
	private RectTransform rectTransform;
	public int value;
	private Vector3 dis;
	public bool growPoint = false;
	public bool water = false;
	public bool fertilizer = false;
	public bool cloud = false;
	public float health = 1;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		if (!growPoint)
			scoreUI = GameObject.FindGameObjectWithTag ("ScoreField");
		else
			scoreUI = GameObject.FindGameObjectWithTag ("GrowField");

		rectTransform = GetComponent<RectTransform>();
		score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
		// The direction is normalized and multiplied by 60, so the marker moves at 60 units per
		// second whatever the distance.
		dis = (scoreUI.transform.position - transform.position).normalized*60;
		
		rigidbody2D.velocity = dis;
	}
	
	// Update is called once per frame
	void Update () {
		health -= 0.1f;
		// Local coordinates are relative to the field the clone is parented under, so coming near
		// either axis of that field, or rising above y 180, ends the flight.
		if ( Mathf.Abs(transform.localPosition.x) < 1 || Mathf.Abs(transform.localPosition.y) < 1 || transform.localPosition.y > 180)
		   Dead();
	
	}
	void Dead(){
		if (!growPoint)
			score.AddScore (value);
		else
		player.AddMeter (value);
		Destroy (gameObject);
	}

	public void DestroyParent(){
		Destroy (gameObject);
	}
}
