using UnityEngine;

public class No : MonoBehaviour {
	private MainMenu mainMenu;
	// Use this for initialization
	void Start () {
		mainMenu = GameObject.FindGameObjectWithTag ("MainMenu").GetComponent<MainMenu> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0) )
		{
			mainMenu.GoPlay();
		}
		
	}
}
