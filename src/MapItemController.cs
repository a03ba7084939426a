/*
 * Shows a story map card whose three covers are hidden one by one as story progress passes through
 * this card's three steps.
 */
using UnityEngine;

public class MapItemController : MonoBehaviour {

	public int thisLevel = 0;
	public bool isCurrentProgress = false;
	public GameObject cover1;
	public GameObject cover2;
	public GameObject cover3;

	// Use this for initialization
	void Start () {
		// Covers are looked up under the Mask child here, before setCardState needs them.
		cover1 = transform.Find ("Mask/cover1").gameObject;
		cover2 = transform.Find ("Mask/cover2").gameObject;
		cover3 = transform.Find ("Mask/cover3").gameObject;
		setCardState ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setCardState() {
		// Each card spans three story steps: story level 7 on card 2 gives 7 - 6 = 1, so only
		// cover1 is hidden.
		int storyProgress = SSGameManager.instance.getStoryLevel () - (thisLevel*3);

		if (storyProgress < 1) {
			cover1.SetActive (true);
			cover2.SetActive (true);
			cover3.SetActive (true);
		} else if (storyProgress == 1) {
			cover1.SetActive (false);
			cover2.SetActive (true);
			cover3.SetActive (true);
		} else if (storyProgress == 2) {
			cover1.SetActive (false);
			cover2.SetActive (false);
			cover3.SetActive (true);
		} else if (storyProgress > 2) {
			cover1.SetActive (false);
			cover2.SetActive (false);
			cover3.SetActive (false);
		}
	}
}
