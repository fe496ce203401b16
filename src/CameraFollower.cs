using UnityEngine;

/// <summary>
/// Level camera: follows the midpoint of eric and erica at the offset it starts with. rotate turns the
/// view half a turn about the vertical axis; reset gives back the starting offset and view.
/// </summary>
public class CameraFollower : MonoBehaviour {
	private Transform eric, erica;
	private Vector3 offset, startOffset;
	private Quaternion startRot;
	
	// Use this for initialization
	void Start () {
		eric = GameObject.Find("eric").transform;
		erica = GameObject.Find("erica").transform;
		offset = transform.position - midPoint();
		startOffset = offset;
		startRot = transform.rotation;
	}
	
	Vector3 midPoint(){
		return (eric.position + erica.position) / 2;
	}
	
	void LateUpdate () {
		transform.position = midPoint() + offset;
	}
	
	public void rotate(){
		// The offset swings round the midpoint and the view turns with it, so the camera looks back
		// at the players from the other side.
		Quaternion halfTurn = Quaternion.Euler(0,180,0);
		offset = halfTurn * offset;
		transform.rotation = halfTurn * transform.rotation;
	}
	
	public void reset(){
		offset = startOffset;
		transform.rotation = startRot;
		transform.position = midPoint() + offset;
	}
}
