/*
 * Spins the object named LeanTweenLogo one full turn about the up axis over one second.
 */
using UnityEngine;

public class TestingRotateAround : MonoBehaviour {
	
	GameObject ltLogo;
	
	public TestingRotateAround(){
	}
	
	void Awake(){
	}
	
	void Start (){
		ltLogo = GameObject.Find("LeanTweenLogo");
		LeanTween.rotateAround( ltLogo, Vector3.up, 360.0f, 1.0f );
	}
	
}
