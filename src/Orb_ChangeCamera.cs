using UnityEngine;

public class Orb_ChangeCamera : MonoBehaviour {
	private CameraFollower mainCam;
	
	
	// Use this for initialization
	void Start () {
		mainCam = GameObject.Find("Camera").GetComponent<CameraFollower>();
		// Lowered half a unit at start from its placed height.
		transform.position = new Vector3(transform.position.x, transform.position.y - .5f, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			// A player hit turns the camera once; the orb is then removed so it can't trigger
			// twice.
			mainCam.rotate();
			Destroy(gameObject);
		}
	}
	
}
