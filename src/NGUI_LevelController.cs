/*
 * Relays UI button callbacks to the LevelController on the object named levelController, which is
 * looked up once in Awake.
 */
using UnityEngine;

public class NGUI_LevelController : MonoBehaviour {
	
	
	LevelController level;
	// Use this for initialization
	void Awake () {
		level = GameObject.Find("levelController").GetComponent<LevelController>();
	}
	
	public void NGUI_mainMenu () {
		level.NGUI_mainMenu();
	}
	public void NGUI_newGame(){
		level.NGUI_newGame();
	}
	public void NGUI_Pause(){
		level.NGUI_Pause();
	}
	public void NGUI_Start(){
		level.NGUI_Start();
	}
	
	public void NGUI_Restart(){
		level.NGUI_Restart();
	}
	
	public void NGUI_NextLevel(){
		level.NGUI_NextLevel();
	}
}
