using UnityEngine;

public class BulldozerWheel : MonoBehaviour {
	public Bulldozer bulldozer;

	// Use this for initialization
	void Start () {
		bulldozer = GetComponentInParent<Bulldozer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (bulldozer.moving && !bulldozer.dead)
			transform.Rotate(Vector3.forward * Time.deltaTime * 100);
	}
}
