using UnityEngine;

/// <summary>
/// Tutorial camera: updateCamera frames the tutorial's current eric and erica at the offset the camera
/// had to the first ones; TutorialScript calls it whenever the scenario changes.
/// </summary>
public class CameraTutorial : MonoBehaviour {
	private TutorialScript level;
	private Vector3 offset;
	private Quaternion startRot;
	private bool hasOffset = false;
	
	public void updateCamera(){
		// The first call comes from TutorialScript.Start, which may run before this script's own
		// Start, so the offset is taken here.
		if(!hasOffset){
			level = GameObject.Find("levelController").GetComponent<TutorialScript>();
			offset = transform.position - midPoint();
			startRot = transform.rotation;
			hasOffset = true;
		}
		transform.position = midPoint() + offset;
	}
	
	Vector3 midPoint(){
		return (level.eric.transform.position + level.erica.transform.position) / 2;
	}
	
	public void reset(){
		transform.rotation = startRot;
		updateCamera();
	}
}
