/*
 * After a random 1.1 to 1.3 second pause, snaps the object to local x of -3 and swings it sideways
 * forever: Delay flips two direction flags every 0.3 seconds and restarts itself, while Update
 * turns the flags into velocity.
 */
using UnityEngine;
using System.Collections;

public class BirdAssault : MonoBehaviour {
	private Rigidbody2D rigidBody2D;
	private bool goingLeft;
	private bool goingRight;
	private float random;
	// Use this for initialization
	void Start () 
		{
			random = Random.Range(1.1f, 1.3f); //The random amount of secs before starting.
			rigidBody2D = GetComponent<Rigidbody2D>();

			StartCoroutine (Begin ());
		}
	
	// Update is called once per frame
	void Update () {

		// Velocity is reapplied each frame, so the equal 0.3 second legs at 40 units per second
		// cancel out, covering about 12 units each way.
		if (goingRight)
			rigidBody2D.velocity = new Vector3(40,0,0);

		if (goingLeft)
			rigidBody2D.velocity = new Vector3(-40,0,0);
	
	}

	
	IEnumerator Begin ()
	{
		yield return new WaitForSeconds (random);
		transform.localPosition = new Vector3 (-3, transform.localPosition.y, 0);
		StartCoroutine (Delay ());
	}
	
	IEnumerator Delay ()
		{
			goingLeft = true;
			goingRight = false;
			transform.localScale = new Vector3 (-2, 2,2);
			yield return new WaitForSeconds (0.3f);


			goingLeft = false;
			goingRight = true;
			transform.localScale = new Vector3 (2, 2, 2);

			yield return new WaitForSeconds (0.3f);
			StartCoroutine (Delay ());
		}
}
