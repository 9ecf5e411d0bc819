using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public GameObject[] menu;
	public GameObject[] credit;
	public GameObject[] play;
	public GameObject loading;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
						Application.Quit ();
	
	}

	public void GoToMenu()
	{
		foreach( GameObject crow in menu)
			crow.SetActive(true);
		foreach( GameObject crow in credit)
			crow.SetActive(false);
		foreach( GameObject crow in play)
			crow.SetActive(false);
	}

	public void Credit()
	{
		foreach( GameObject crow in menu)
			crow.SetActive(false);
		foreach( GameObject crow in credit)
			crow.SetActive(true);
		foreach( GameObject crow in play)
			crow.SetActive(false);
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
