/*
 * Removes itself four seconds after Start, or at once on hitting a Player-tagged object, which it
 * marks dead.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	public float Xdirection,Ydirection;

	// Use this for initialization
	void Start () {
		
		Destroy(gameObject, 4.0f);
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
			col.gameObject.GetComponent<playerController>().isDead = true;
			Destroy(gameObject);
		}
	}
}
