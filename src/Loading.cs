using UnityEngine;

public class Loading : MonoBehaviour {
	public MainMenu mainMenu;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoPlayNow(){
		mainMenu.GoPlayNow();
	}
}
