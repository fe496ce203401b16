/*
 * Shows the joystickStatic preference in a UIToggle, checked when it is 1 or unset; toggleJoy
 * writes the toggle's value back as 1 or 0.
 */
using UnityEngine;

public class ToggleJoystick : MonoBehaviour {

	UIToggle toggle;
	// Use this for initialization
	void Awake () {
		toggle = GetComponent<UIToggle>();
		toggle.value = getValue();
	}
	
	private bool getValue(){
		int val = PlayerPrefs.GetInt("joystickStatic",1);
		if(val == 1)
		{
			return true;
		}
		return false;
	}
	
	public void toggleJoy(){
		if(toggle.value){
			PlayerPrefs.SetInt("joystickStatic",1);
		}else{
			PlayerPrefs.SetInt("joystickStatic",0);
		}
	}
}
