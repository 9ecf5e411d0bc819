/*
 * Lets the player pick one tool and slides two tool panels in and out. Each tool button calls an
 * Activated method, which plays the click, sets its own flag and clears the other five. Update
 * then copies every flag onto its highlight object each frame. Start fills in the panel references
 * and the audio source, so the buttons must not fire before it runs. Each panel's starting
 * position counts as hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour {
	/// <summary>
	/// Selection flags read by Update. The Activated methods keep at most one of them true, but
	/// because the fields are public they can also be set directly.
	/// </summary>
	public bool bucket = false, spade = false, propeller = false, pesticide = false, bird = false, wrench = false;

	/// <summary>
	/// These must match where each panel actually is, because each toggle picks its direction of
	/// movement from this flag alone.
	/// </summary>
	public bool nutritionToolsShown = false, forceToolsShown = false;
    private RectTransform nutritionTools, forceTools;

	private AudioSource audioSource;
	public AudioClip click;

	public GameObject highlightBucket, highlightSpade, highlightPropeller, highlightSpray, highlightCrow, highlightWrench;

	void Start() {
        // A scene object that carries each tag and has a RectTransform must exist when Start runs.
        nutritionTools = GameObject.FindGameObjectWithTag("Nutrition Tools").GetComponent<RectTransform>();
        forceTools = GameObject.FindGameObjectWithTag("Force Tools").GetComponent<RectTransform>();
		audioSource = GetComponent<AudioSource>();
	}
	
	void Update() {
		// Each flag is set or cleared every frame, so a change made anywhere shows within one
		// frame.
		if (bucket) {
			highlightBucket.SetActive(true);
			
		} else {
			highlightBucket.SetActive(false);
		}
		
		if (spade) {
			highlightSpade.SetActive(true);
			
		} else {
			highlightSpade.SetActive(false);
		}
		
		if (propeller) {
			highlightPropeller.SetActive(true);
			
		} else {
			highlightPropeller.SetActive(false);
		}

		if (pesticide) {
			highlightSpray.SetActive(true);
			
		} else {
			highlightSpray.SetActive(false);
		}

		if (bird) {
			highlightCrow.SetActive(true);
			
		} else {
			highlightCrow.SetActive(false);
		}

		if (wrench) {
			highlightWrench.SetActive(true);
			
		} else {
			highlightWrench.SetActive(false);
		}
	}

	public void PlaySoundClick() {
		audioSource.PlayOneShot(click);
	}

	public void ShowHideNutritionTools () {
        PlaySoundClick();
        if (!nutritionToolsShown) {
            // For example, a panel at x 200 moves to 120 when shown and back to 200 when hidden.
            nutritionTools.localPosition = new Vector3(nutritionTools.localPosition.x - 80.0f, nutritionTools.localPosition.y, nutritionTools.localPosition.z);
            nutritionToolsShown = true;
        } else {
            nutritionTools.localPosition = new Vector3(nutritionTools.localPosition.x + 80.0f, nutritionTools.localPosition.y, nutritionTools.localPosition.z);
			nutritionToolsShown = false;
        }
	}
	
	public void ShowHideForceTools () {
        PlaySoundClick();
        if (!forceToolsShown) {
            // Moves the opposite way from the nutrition panel: showing it adds 80 to x.
            forceTools.localPosition = new Vector3(forceTools.localPosition.x + 80.0f, forceTools.localPosition.y, forceTools.localPosition.z);
            forceToolsShown = true;
        } else {
            forceTools.localPosition = new Vector3(forceTools.localPosition.x - 80.0f, forceTools.localPosition.y, forceTools.localPosition.z);
			forceToolsShown = false;
        }
	}

	public void ActivatedBucket () {
		PlaySoundClick();
		// Choosing the tool that is already selected leaves it selected; none of these methods
		// clears all the flags.
		bucket = true;
		spade = false;
		propeller = false;
		pesticide = false;
		bird = false;
		wrench = false;
	}

	public void ActivatedSpade () {
		PlaySoundClick();
		bucket = false;
		spade = true;
		propeller = false;
		pesticide = false;
		bird = false;
		wrench = false;
	}

	public void ActivatedPropeller () {
		PlaySoundClick();
		bucket = false;
		spade = false;
		propeller = true;
		pesticide = false;
		bird = false;
		wrench = false;
	}

	public void ActivatedPesticide () {
		PlaySoundClick();
		bucket = false;
		spade = false;
		propeller = false;
		pesticide = true;
		bird = false;
		wrench = false;
	}

	public void ActivatedBird () {
		PlaySoundClick();
		bucket = false;
		spade = false;
		propeller = false;
		pesticide = false;
		bird = true;
		wrench = false;
	}

	public void ActivatedWrench () {
		PlaySoundClick();
		bucket = false;
		spade = false;
		propeller = false;
		pesticide = false;
		bird = false;
		wrench = true;
	}
}
