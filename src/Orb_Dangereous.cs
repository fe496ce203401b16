/*
 * Slides a harmful orb back and forth along x and marks any Player it touches as dead.
 */
using UnityEngine;

public class Orb_Dangereous : MonoBehaviour {
	private float tilePos;
	private float direction;
	// Use this for initialization
	void Start () {
		tilePos = transform.parent.position.x;
		direction = Random.Range(.08f,.14f);
	}
	
	// Update is called once per frame
	void Update () {
		// Bounces between 2 units left and 3 units right of the parent's x taken at Start, moving
		// 0.08 to 0.14 units per frame.
		if(transform.position.x - tilePos < -2 || transform.position.x - tilePos > 3){
			direction = -direction;
		}
		transform.position = new Vector3(transform.position.x + direction, transform.position.y, transform.position.z);
	}
	void OnCollisionEnter(Collision obj)	
	{
		if(obj.gameObject.tag == "Player")		
		{
			obj.gameObject.GetComponent<playerController>().isDead = true;
			Destroy(gameObject);
		}
	}
}
