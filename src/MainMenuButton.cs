using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(0);
	}
}
}
