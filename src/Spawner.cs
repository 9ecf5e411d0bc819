/*
 * Spawns prefabs at this object's position on a timer that restarts itself, picking the prefab
 * from whichever spawner flag is set. Start finds the tree and player, loads the prefabs from
 * Resources, then starts Delay. Each Delay pass spawns only while active and the tree is not
 * growing, then sets the next wait from the player's phase. Update moves spawners whose spawn
 * value is 1 back and forth between MinX and MaxX, and records which side they are on so spawned
 * objects can be mirrored.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

	GameObject enemy, ally, tree, fertilizer, human, cloud, bulldozer;
	Player player;
	TreeIntro treeScript;

	public bool enemySpawner, raindropSpawner, fertilizerSpawner, humanSpawner, cloudSpawner, bulldozerSpawner;
	public bool leftSide;

	int timeRandom;

	public bool moving, wave;
	public float MinX = -20f;   
	public float MaxX = 20f;
	float spawnerSpeed = 10f;
	Vector3 velX = new Vector3 (10f, 0f, 0f);

	/// <summary>
	/// Delay compares this with player.phase to switch the spawner on, and a value of 1 also turns
	/// on patrolling in Update.
	/// </summary>
	public int spawn;
	public bool active;

	void Start () {
		tree = GameObject.FindGameObjectWithTag("Tree");
		
		treeScript = tree.GetComponent<TreeIntro>();
		enemy = Resources.Load("Caterpillar") as GameObject;
		ally = Resources.Load("Ally") as GameObject;
		fertilizer = Resources.Load("Fertilizer") as GameObject;
		human = Resources.Load("Human") as GameObject;
		cloud = Resources.Load("Cloud") as GameObject;
		bulldozer = Resources.Load("Bulldozer") as GameObject;
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

		StartCoroutine (Delay ());
	}
	
	// Update is called once per frame
	void Update () {
		if (spawn == 1) {
			if (transform.localPosition.x < 0) {
				leftSide = true;
			} else
				leftSide = false;

			// Velocity is set every frame, and only the x direction flips once a bound is passed:
			// at x = 21 with MaxX 20, velX.x becomes -10 and takes effect on the next frame.
			if (rigidbody2D != null) {
				rigidbody2D.velocity = velX;

			if (transform.localPosition.x < MinX) 
				velX.x = spawnerSpeed;
			if (transform.localPosition.x > MaxX) 
				velX.x = spawnerSpeed * -1;

			}
		}
	}

	public void Spawn() {
		// Only the first set flag in this order spawns anything.
		if (enemySpawner) {
			GameObject newEnemy = Instantiate (enemy, transform.position, Quaternion.identity) as GameObject;
			if(leftSide == true) 
				newEnemy.transform.localScale = new Vector3(-0.2f,0.2f,0.2f);
			
		} else if (raindropSpawner) {
			Instantiate (ally, transform.position, Quaternion.identity);
		} else if (fertilizerSpawner) {
			Fertilizer checkFertilizer = GetComponentInChildren<Fertilizer>();
			// At most one fertilizer stays parented under this spawner at a time.
			if(checkFertilizer == null) {
				GameObject newFertilizer = Instantiate (fertilizer, transform.position, Quaternion.identity) as GameObject;
				newFertilizer.transform.parent = transform;
			}
		} else if (humanSpawner) {
			GameObject newHuman = Instantiate (human, transform.position, Quaternion.identity) as GameObject;
			if(leftSide == true)
				newHuman.transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		} else if (bulldozerSpawner) {
			Instantiate (bulldozer, transform.position, Quaternion.identity);
		}
	}

	public void Patrol() {

		}

	IEnumerator Delay () {
		
		// Spawn runs before active is updated, so the first spawn after activation comes one delay
		// later.
		if (!treeScript.growing && active == true)
			Spawn ();
		
		if (player.phase == spawn)
			active = true;

		if (raindropSpawner) {
			// Integer Random.Range excludes its upper bound, so (4,7) gives 4, 5 or 6 seconds.
			// When wave is true in phases 1 to 3, the previous wait is kept.
			if(player.phase == 1 && (!wave))
				timeRandom = Random.Range(4,7);
			if(player.phase == 2 && (!wave))
				timeRandom = Random.Range(3,6);
			if(player.phase == 3 && (!wave))
				timeRandom = Random.Range(2,4);
			if(player.phase > 3)
				timeRandom = Random.Range(4,7);
		}
		if (enemySpawner) {
			if(player.phase == 1 && (!wave))
				timeRandom = Random.Range(4,7);
			if(player.phase == 2 && (!wave))
				timeRandom = Random.Range(3,6);
			if(player.phase == 3 && (!wave))
				timeRandom = Random.Range(2,4);
			if(player.phase > 3)
				timeRandom = Random.Range(5,10);
		}
		
		if (fertilizerSpawner)
			timeRandom = Random.Range(10, 20);

		if (humanSpawner) {
			timeRandom = Random.Range(6, 10);
		}

		if (bulldozerSpawner) {
			timeRandom = Random.Range(8, 12);
		}

		// These phase checks override the base human wait above. In phase 5 the wait is 4 to 7
		// seconds.
		if (humanSpawner) {
			if(player.phase == 4 && (!wave))
				timeRandom = Random.Range(5,9);
			if(player.phase == 5 && (!wave))
				timeRandom = Random.Range(4,8);
			if(player.phase == 6 && (!wave))
				timeRandom = Random.Range(3,7);
			if(player.phase > 6)
				timeRandom = Random.Range(9,10);
		}

		if (bulldozerSpawner) {
			if(player.phase == 6 && (!wave))
				timeRandom = Random.Range(5,9);
			if(player.phase == 7 && (!wave))
				timeRandom = Random.Range(6,10);
			if(player.phase == 8 && (!wave))
				timeRandom = Random.Range(6,7);
			if(player.phase > 8)
				timeRandom = Random.Range(9,12);
		}

		// If no branch set a value, the previous wait is reused, which is zero on the first pass.
		yield return new WaitForSeconds (timeRandom);
		StartCoroutine (Delay ());
	}
}
