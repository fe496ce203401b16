/*
 * Two separate tap counters reveal a panel by raising its depth to 4: the sixth ngui_show call
 * shows portraitOne and the thirteenth ngui_showD call shows portraitTwo, hiding the other
 * portrait. ngui_close puts the depths back to 0.
 */
using UnityEngine;

public class easteregg : MonoBehaviour {
	private UISprite pelverelImg;
	private UISprite mibetraImg;
	private UIPanel egg;
	/// <summary>
	/// Each counter goes back to 0 when it triggers a reveal, so the next reveal needs the full
	/// count again.
	/// </summary>
	private int counter = 0;
	private int pelverelCounter = 0;
	// Use this for initialization
	void Start () {
		egg = GetComponent<UIPanel>();
		pelverelImg = GameObject.Find("portraitTwo").GetComponent<UISprite>();
		mibetraImg = GameObject.Find("portraitOne").GetComponent<UISprite>();
	}
	
	public void ngui_close(){
		egg.depth = 0;
		pelverelImg.depth = 0;
	}
	
	public void ngui_show(){
		counter++;
		if(counter >= 6){
			egg.depth = 4;
			mibetraImg.enabled = true;
			pelverelImg.enabled = false;
			counter = 0;
		}
	}
	
	public void ngui_showD(){
		pelverelCounter++;
		if(pelverelCounter >= 13){
			egg.depth = 4;
			mibetraImg.enabled = false;
			pelverelImg.enabled = true;
			pelverelCounter = 0;
		}
	}
}
