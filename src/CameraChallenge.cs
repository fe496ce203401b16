using UnityEngine;

/// <summary>
/// Challenge camera, the target of the orb handicaps: shake shakes it about its place and tilt tilts
/// (rolls) it, each for a number of seconds; reset ends both and gives back its place and view.
/// </summary>
public class CameraChallenge : MonoBehaviour {
	private Vector3 startPos;
	private Quaternion startRot;
	private float shakeTime;
	private float tiltTime;
	public float shakeAmount = 0.3f;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startRot = transform.rotation;
	}
	
	public void shake(float duration){
		shakeTime = duration;
	}
	
	public void tilt(float angle, float duration){
		tiltTime = duration;
		transform.rotation = startRot * Quaternion.Euler(0,0,angle);
	}
	
	void LateUpdate () {
		if(shakeTime > 0){
			shakeTime -= Time.deltaTime;
			transform.position = startPos;
			if(shakeTime > 0){
				transform.position += new Vector3(Random.Range(-shakeAmount,shakeAmount), Random.Range(-shakeAmount,shakeAmount), 0);
			}
		}
		if(tiltTime > 0){
			tiltTime -= Time.deltaTime;
			if(tiltTime <= 0){
				transform.rotation = startRot;
			}
		}
	}
	
	public void reset(){
		shakeTime = 0;
		tiltTime = 0;
		transform.position = startPos;
		transform.rotation = startRot;
	}
}
