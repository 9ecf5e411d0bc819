using UnityEngine;

public class nextButton : MonoBehaviour {

	IntroMaster introMaster;
	// Use this for initialization
	void Start () {
		introMaster = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IntroMaster>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			introMaster.ChangeScene();
		}
	}
}
