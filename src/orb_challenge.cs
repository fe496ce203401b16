/*
 * On any collision, whatever the tag, destroys this orb and calls randDisable on the "Controller"
 * object's ChallengeController.
 */
using UnityEngine;

public class orb_challenge : MonoBehaviour {
	
	ChallengeController level;
	
	// Use this for initialization
	void Start () {
		level = GameObject.Find("Controller").GetComponent<ChallengeController>();
	}
	
	void OnCollisionEnter (Collision obj) {
		Destroy(this.gameObject);
		level.randDisable();
	}
}
