/*
 * Syncs a slider with the stored "volumeSound" preference: Awake loads it (default 1.0), and
 * setValueSlider saves the slider's current value.
 */
using UnityEngine;

public class UISliderHandler : MonoBehaviour {
	private UISlider slider;
	private float value;
	// Use this for initialization
	void Awake () {
		slider = GetComponent<UISlider>();
		slider.value = getValueSlider();
	}
	
	private float getValueSlider(){
		return PlayerPrefs.GetFloat("volumeSound", 1.0f);
	}
	
	public void setValueSlider(){
		PlayerPrefs.SetFloat("volumeSound", slider.value);
	}
}
