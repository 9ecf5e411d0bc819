using UnityEngine;

public class CaterpillarDeadEye : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Active(){
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
	}
}
