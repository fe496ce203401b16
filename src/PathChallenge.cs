using UnityEngine;

public class PathChallenge : MonoBehaviour {
	
	ChallengeController game;
	
	// Use this for initialization
	void Start () {
		game = GameObject.Find("Controller").GetComponent<ChallengeController>();		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void LateUpdate () {
		// Path pieces past z -52 are removed; pieces only scroll toward it while the challenge is
		// running.
		if(transform.position.z < -52){
			Destroy(gameObject);
		}
		if(game.state == ChallengeController.State.running){
			transform.position = new Vector3(transform.position.x,
				 transform.position.y, transform.position.z  - (Time.deltaTime * (game.scrollSpeed))); 	//Scrolling through the Level and destroy if end of level is approaching
		}
	}
	
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Player"){
		}
	}
	void OnCollisionExit(Collision col){
		// Unparents whatever leaves the path piece, player or not, so it stops being carried
		// along.
		col.transform.parent = null;
		if(col.gameObject.tag == "Player"){
		}
	}
}
