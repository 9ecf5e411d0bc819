/*
 * Switches the menu scene between three groups of objects, menu, credit and play, by activating
 * one group and hiding the others, shows the loading object for play, and loads scene 1 or 2 by
 * build index.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public GameObject[] menu;
	public GameObject[] credit;
	public GameObject[] play;
	public GameObject loading;

	// Use this for initialization
	void Start () {
		// Time.timeScale carries over between scene loads, so it is reset here in case an earlier
		// scene paused the game.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
						Application.Quit ();
	
	}

	public void GoToMenu()
	{
		foreach( GameObject item in menu)
			item.SetActive(true);
		foreach( GameObject item in credit)
			item.SetActive(false);
		foreach( GameObject item in play)
			item.SetActive(false);
	}

	public void Credit()
	{
		foreach( GameObject item in menu)
			item.SetActive(false);
		foreach( GameObject item in credit)
			item.SetActive(true);
		foreach( GameObject item in play)
			item.SetActive(false);
	}
	
	public void PressPlay()
	{
		GoPlay ();
	}
	
	public void GoPlay()
	{
		loading.SetActive(true);
	}

	public void GoPlayNow () {
		Application.LoadLevel (2);
	}

	public void Tutorial()
	{
		Application.LoadLevel (1);
	}
}
