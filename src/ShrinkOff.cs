using UnityEngine;

public class ShrinkOff : MonoBehaviour {

	public bool forStory = false;

	// Use this for initialization
	void Start () 
        {
		// After a 3 second delay, the object either shrinks to nothing or slides down to y -29,
		// with z set to 0.
		if (forStory == false) {
				LeanTween.scale (gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInQuad).setDelay (3);
		} else {
				LeanTween.move (gameObject, new Vector3 (transform.position.x, -29f, 0), 0.5f).setEase (LeanTweenType.easeInQuad).setDelay(3);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
