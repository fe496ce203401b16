/*
 * Removes this object when something tagged "Player" collides with it.
 */
using UnityEngine;

public class orb : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter (Collision obj) {
		if(obj.gameObject.tag == "Player")
			Destroy(this.gameObject);
	}
}
