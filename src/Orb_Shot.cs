/*
 * Fires theProjectile every reload seconds from one unit along -x of the start position, with
 * velocity (Xdir, 0, Ydir). Each shot ignores the shooter's collider and is destroyed after 10
 * seconds.
 */
using UnityEngine;

public class Orb_Shot : MonoBehaviour {
	public float reload;
	private float tempReload;
	public float Xdir, Ydir;
	public GameObject theProjectile;
	private Vector3 pos;
	
	// Use this for initialization
	void Start () {
		// reload counts down each frame, and tempReload keeps the interval used to refill it.
		tempReload = reload;
		pos = new Vector3(transform.position.x - 1f, transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		reload -= Time.deltaTime;
		if(reload <= 0){
			shot();
		}
		
	}
	void shot(){
		reload = tempReload;
		GameObject projectile = (GameObject)Instantiate(theProjectile,pos,Quaternion.identity);	
		projectile.rigidbody.velocity = new Vector3(Xdir, 0,Ydir);
		Physics.IgnoreCollision(this.collider, projectile.collider);
		Destroy(projectile, 10);
	}
}
