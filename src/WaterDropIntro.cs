/*
 * Intro water drop that adds its phase-dependent value to the player meter. Update maps
 * player.phase 1 to 6 onto val1 to val6 and higher phases onto valFinal. A bucket click clears the
 * flag and starts the Dead coroutine, which plays the clip, waits 0.3 seconds, adds value,
 * notifies IntroMaster and destroys the drop. Dead(bool) adds value and destroys the drop at once,
 * with no sound and no notification.
 */
using UnityEngine;
using System.Collections;

public class WaterDropIntro : MonoBehaviour {

	Player player;
	public int value;
	UI ui;
	public AudioClip audioClip;
	private AudioSource audioScource;
	public int val1;
	public int val2;
	public int val3;
	public int val4;
	public int val5;
	public int val6;
	public int valFinal;
	// Use this for initialization
	void Start () {
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		audioScource = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
		if (player.phase == 1) {value = val1;}
		if (player.phase == 2) {value = val2;}
		if (player.phase == 3) {value = val3;}
		if (player.phase == 4) {value = val4;}
		if (player.phase == 5) {value = val5;}
		if (player.phase == 6) {value = val6;}
		if (player.phase > 6) {value = valFinal;}
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			if (ui.bucket) {
				ui.bucket = false;
				StartCoroutine(Dead());
			}
		}
	}

	public IEnumerator Dead(){
		audioScource.PlayOneShot(audioClip);
		yield return new WaitForSeconds (0.3f);
		player.AddMeter(value);
		IntroMaster introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
		introMaster.ActivatedNextButton ();
		Destroy(gameObject);

	}
	public void Dead(bool x){
		player.AddMeter(value);
		Destroy(gameObject);
	}
}
