using UnityEngine;
using System.Collections;

/// <summary>
/// A cloud that travels between its start position and the object tagged "Sun". Clicking it with
/// the propeller tool while it approaches clears that flag, spawns a "GrowPoint" prefab under
/// "GrowField" carrying the current value, calls sunLight.Action and sends the cloud back. Update
/// picks value from val1 to valFinal according to player.phase on each frame. Movement happens only
/// while active is set, which Update turns on when phase is 7 or which can be set from outside.
/// </summary>
public class Cloud : MonoBehaviour {
	public int speed = 1;
	Player player;
	Score score;
	GameObject sun;
	Quaternion quaternion;
	public SunLight sunLight;
	public int value;
	UI ui;
	public bool active;
	public bool forward;
	public bool fleeing;
	Vector3 startPos;
	public int val1;
	public int val2;
	public int val3;
	public int val4;
	public int val5;
	public int val6;
	public int valFinal;
	// Use this for initialization
	void Start () 
	{
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		sun = GameObject.FindGameObjectWithTag("Sun");
		score =GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
		startPos = transform.position;
		player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		sunLight = GameObject.FindGameObjectWithTag ("SunLight").GetComponent<SunLight> ();
		// CycleDelay calls Forward at once and then restarts itself after a random whole-number
		// wait of 30 to 44 seconds. Each cycle therefore turns the cloud back toward the sun, even
		// if it was sent back.
		StartCoroutine (CycleDelay ());
    }

	// Update is called once per frame
	void Update () 
	{
		if (active) {
			if (forward) {
				transform.position = Vector2.MoveTowards (new Vector2 (transform.position.x, transform.position.y), new Vector2 (sun.transform.position.x, sun.transform.position.y), speed * Time.deltaTime);
			}
			if (fleeing) {
				transform.position = Vector2.MoveTowards (new Vector2 (transform.position.x, transform.position.y), new Vector2 (startPos.x, startPos.y), speed * Time.deltaTime);
			}
		}
        if (player.phase == 7) { active = true; }
        if (player.phase == 1) { value = val1; }
        if (player.phase == 2) { value = val2; }
        if (player.phase == 3) { value = val3; }
        if (player.phase == 4) { value = val4; }
        if (player.phase == 5) { value = val5; }
        if (player.phase == 6) { value = val6; }
        // Phases 1 to 6 map to val1 to val6, and any phase above 6 maps to valFinal. Phase 0 or
        // below leaves value unchanged.
        if (player.phase > 6) { value = valFinal; }

    }

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			if (ui.propeller && forward) {
				ui.propeller = false;
				Dead();
			}
			
		}
	}

	public void Dead(){
		GameObject plusObject = Resources.Load("GrowPoint") as GameObject;
		GameObject scoreField = GameObject.FindGameObjectWithTag("GrowField");
		GameObject obj = Instantiate(plusObject, transform.position, Quaternion.identity) as GameObject;
		obj.transform.parent = scoreField.transform;
		FloatingPoint floatingPoint = obj.GetComponent<FloatingPoint>();
		floatingPoint.growPoint = true;
		floatingPoint.value = value;
        sunLight.Action();
		GoBack ();
	}

	public void Forward() {
		forward = true;
		fleeing = false;
	}

	public void GoBack() {
		forward = false;
		fleeing = true;
	}

	public void Stop () {
		forward = false;
		fleeing = false;
	}

	IEnumerator CycleDelay() {
		Forward ();
		float time = Random.Range (30, 45);
		yield return new WaitForSeconds (time);
		StartCoroutine (CycleDelay ());
	}
}
