using UnityEngine;

public class CaterpillarDeadEye : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Active(){
		foreach (Transform crow in transform) {
			crow.gameObject.SetActive (true);
		}
	}
}
