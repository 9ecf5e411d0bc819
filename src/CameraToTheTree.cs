/*
 * Zooms the orthographic camera out in three stages keyed to the tree's i value, scaling this
 * object by the same ratios so it keeps pace with the view.
 */
using UnityEngine;

public class CameraToTheTree : MonoBehaviour {
	private GameObject tree;
	private TreeIntro treeScript;
	private Camera camera;
	private float time;
	private float time2;
	private float time3;
	private float time4;
	private float time5; 
	private float time6; 
	private float time7; 
	private float time8;
	private Vector3 scale;
	private Vector3 scaleTemp;
	// Use this for initialization
	void Start () {
		tree = GameObject.FindGameObjectWithTag ("Tree");
		treeScript = tree.GetComponent<TreeIntro> ();
		camera = GetComponent<Camera>();
		scale = transform.localScale;
		scaleTemp = scale;
	}
	
	// Update is called once per frame
	void Update () {

		transform.localScale  = scale;
		

		// Each stage has its own timer and Mathf.Lerp clamps t to 1, so stage 1 goes from size 25
		// to 35 over 2 seconds and then holds there.
		if (treeScript.i == 1) {
			time += Time.deltaTime/2;
			camera.orthographicSize = Mathf.Lerp(25,35,time);
			scale.y = Mathf.Lerp (scaleTemp.y, scaleTemp.y * 7/5, time);
			scale.x = Mathf.Lerp (scaleTemp.x, scaleTemp.x * 7/5, time);
		}
	
		if (treeScript.i == 2) {
			// Stages 2 and 3 advance ten times slower, taking 10 seconds each to add 2 to the size
			// and a fifth of the base scale.
			time2 += Time.deltaTime/10;
			camera.orthographicSize = Mathf.Lerp(35,37,time2);
			scale.y = Mathf.Lerp (scaleTemp.y * 7/5, scaleTemp.y * 8/5, time2);
			scale.x = Mathf.Lerp (scaleTemp.x * 7/5, scaleTemp.x * 8/5, time2);
		}
		if (treeScript.i == 3) {
			time3 += Time.deltaTime/10;
			camera.orthographicSize = Mathf.Lerp(37,39,time3);
			scale.y = Mathf.Lerp (scaleTemp.y * 8/5, scaleTemp.y * 9/5, time3);
			scale.x = Mathf.Lerp (scaleTemp.x * 8/5, scaleTemp.x * 9/5, time3);
		}
	}
}
