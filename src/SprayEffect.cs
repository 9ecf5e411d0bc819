/*
 * Spins a sprite, grows it from its start scale until x reaches scaleMax, then fades it out and
 * destroys it.
 */
using UnityEngine;

public class SprayEffect : MonoBehaviour {
	SpriteRenderer spriteRenderer;
	Color color;
	public bool dissapear;
	float time;
	public Quaternion rotation;
	public float scaleMax = 2;
	public bool explode = true;
	public Vector3 scale = new Vector3 (0.1f, 0.1f, 0.1f);

	// Use this for initialization
	void Start () {
		rotation = transform.localRotation;
		spriteRenderer = GetComponent<SpriteRenderer> ();
		 color = new Color(1,1,1,1);

	}
	void Update () {
			if (color.a <= 0)
				Destroy (gameObject);
			rotation *= Quaternion.AngleAxis (-11.4f, Vector3.forward);
				transform.localRotation = rotation;

				spriteRenderer.color = color;
				transform.localScale = scale;

			// With steps of 0.1 from 0.1 up to 2, growth takes about 19 frames; the fade then
			// needs 100 frames at 0.01 alpha each.
			if (scale.x >= scaleMax) {
					explode = false;
					dissapear = true;
			}
			if (explode) {
					scale.x += 0.1f;
					scale.y += 0.1f;
			}
			if (dissapear) {
					color.a -= 0.01f;
			}
	}

}
