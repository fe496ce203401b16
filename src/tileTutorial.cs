/*
 * On a Player collision, raises the tutorial controller's onEol count and calls its checkAhead;
 * the controller is looked up in Start.
 */
using UnityEngine;

public class tileTutorial : MonoBehaviour {
	
	TutorialScript level;
	// Use this for initialization
	void Start () {
		level = GameObject.Find("levelController").GetComponent<TutorialScript>();
	}
	
	void OnCollisionEnter(Collision obj){
		Debug.Log("collision check");
		if(obj.gameObject.tag == "Player"){
			level.onEol++;
			level.checkAhead();
		}
	}
	
}
