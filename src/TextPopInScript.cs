/*
 * Shows a random praise word on the object named "Text0", pops it in, shrinks it away and then
 * destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextPopInScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string textToDisplay = "Good Job!";
		// Range with int arguments excludes the upper bound, so this picks 0 to 4, and 4 falls to
		// the default.
		switch(UnityEngine.Random.Range(0,5))
		{
			case 0:
				textToDisplay = "Amazing!";
				break;
			case 1:
				textToDisplay = "Fantastic!";
				break;
			case 2:
				textToDisplay = "Great!";
				break;
			case 3:
				textToDisplay = "Super!";
				break;
			default:
				textToDisplay = "Good Job!";
				break;
		}

		GameObject.Find("Text0").GetComponent<Text>().text = textToDisplay;
		LeanTween.scale(GameObject.Find("Text0"), Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic);
		// The shrink starts 1.5 s after Start, after the 0.8 s grow has ended. The object is
		// removed when the shrink finishes.
		LeanTween.scale(GameObject.Find("Text0"), Vector3.zero, 0.3f).setEase(LeanTweenType.easeInQuad).setDelay(1.5f).setOnComplete(OnTweenComplete);
	}

	void OnTweenComplete()
	{
		Destroy(gameObject);
	}
}
