/*
 * Intro tool button whose click sets the UI flag matching the first of its own flags that is true,
 * with spray mapping to ui.pesticide. The grow button instead notifies IntroMaster and advances
 * the TreeIntro on the object tagged "Tree" through ChangeState.
 */
using UnityEngine;

public class IntroToolsButton : MonoBehaviour {

	public bool bucket;
	public bool spade;
	public bool propeller;
	public bool spray;
	public bool bird;
	public bool wrench;
	public bool grow;
	UI ui;
	TreeIntro tree;

	// Use this for initialization
	void Start () {
		ui =GameObject.FindGameObjectWithTag("UI").GetComponent<UI>();
		tree =GameObject.FindGameObjectWithTag("Tree").GetComponent<TreeIntro>();
    }

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {

			if (bucket) {
				print ("HI");
				ui.bucket = true;
			}
			else if (spade) {ui.spade = true;}
			else if (propeller) {ui.propeller = true;}
			else if (spray) {ui.pesticide = true;}
			else if (bird) {ui.bird = true;}
			else if (wrench) {ui.wrench = true;}
			else if (grow) {
				IntroMaster introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
				introMaster.ActivatedNextButton();
				tree.ChangeState();
			}
        }
	}
}
