/*
 * Runs a step-by-step tutorial scene. Start finds the joysticks, camera, UI panels and four
 * scenario objects by name, hides every scenario but the first, and binds that scenario's
 * characters to both joysticks. Instruction messages advance through msgInstruction, either from
 * the next button (NGUI_nextStepTutorial) or from checkAhead once onEol equals NeededOnEol;
 * instructions 4, 6 and 12 also load the next scenario. While state is running, Update puts both
 * characters back at their start positions when either dies, and shows or hides the next button
 * depending on whether a message is still being typed.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	/// <summary>
	/// Scenario index for getScenario. It starts at 1 and only NGUI_nextStepTutorial raises it, so
	/// it runs from 1 to 4.
	/// </summary>
	private int currentScenarioCounter=1;

	public enum State{
		idle, starting, path1, path2, path3, running, dead, win,pause
	}
	public State state;
	
	//Scenarios
	private GameObject currentScenario;
	private GameObject scenario1;
	private GameObject scenario2;
	private GameObject scenario3;
	private GameObject scenario4;

	//Joystics
	private JoystickControl joy1;
	private JoystickControl joy2;
	private GameObject joy1Object;
	private GameObject joy2Object;

	//Characters
	[HideInInspector]
	public int playerOnEOL=0;
	public playerController p1;
	public playerController p2;
	public GameObject eric;
	public GameObject erica;
	
	//tutorial specific
	public int onEol=0;
	/// <summary>
	/// Index of the message shown; checkAhead and NGUI_nextStepTutorial both increment it before
	/// calling msgInstruction.
	/// </summary>
	public int instructionNumber=1;
	private bool inPause = false;
	public int NeededOnEol=1;
	/// <summary>
	/// True when messageBox has no TypewriterEffect component.
	/// </summary>
	public bool typingFinished = false;
	/// <summary>
	/// Mirrors whether btnNextTut is active, so Update calls SetActive only when visibility has to
	/// change.
	/// </summary>
	private bool btnNextEnabled=true;
	
	//camera
	private CameraTutorial mainCam;
	/// <summary>
	/// Captured by getScenario; Update moves the characters back here after a death.
	/// </summary>
	private Vector3 posp1;
	private Vector3 posp2;
	private Vector3 camStartPoint;
	
	//GUI
	private GameObject UI;
	private GameObject pauseBTN;
	private UISprite pauseIMG;
	private GameObject UI_start;
	private GameObject UI_Win;
	private GameObject UI_msg;
	private GameObject UI_pause;
	
	//Messages
	private UILabel msg;
	private GameObject btnNextTut;
	/// <summary>
	/// True for instructions 4 and 12, so Update never re-shows the next button and those steps
	/// advance only through checkAhead.
	/// </summary>
	private bool dontShowNext=false;
	
	public GameObject orb;
	
	//Sounds
	public AudioSource sfx_die;
	public AudioSource sfx_win;
	
	void Awake(){
	}
	
	void Start(){
		state=State.idle;
		// GameObject.Find only finds active objects, so the joysticks and scenarios are
		// deactivated only after their references are stored.
		joy1Object=GameObject.Find("Joystick1");
		joy2Object=GameObject.Find("Joystick2");
		joy1=joy1Object.GetComponent<JoystickControl>();
		joy2=joy2Object.GetComponent<JoystickControl>();
		
		mainCam=GameObject.Find ("Camera").GetComponent<CameraTutorial>();
		
		UI=GameObject.Find("Panel_ui_pause");
		UI_start=GameObject.Find("Panel_ui_Start");
		UI_Win=GameObject.Find ("Panel_ui_Win");
		UI_msg=GameObject.Find("Panel_ui_info");
		UI_pause=GameObject.Find ("Panel_ui_pause");
		btnNextTut=GameObject.Find ("btn_nextTut");
		pauseBTN=GameObject.Find("pause_Btn");
		pauseIMG=GameObject.Find("playIMG").GetComponent<UISprite>();
		
		// UI and UI_pause are the same object, found by the same name; the win panel is revealed
		// later by playing its animation in Reverse.
		ActiveAnimation.Play(UI.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play (UI_Win.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play(UI_start.animation, AnimationOrTween.Direction.Reverse);
		pauseBTN.SetActive(false);
		msg=GameObject.Find("messageBox").GetComponent<UILabel>();
		msg.text=string.Empty;
		
		UI_msg.SetActive(false);
		
		scenario1=GameObject.Find("Scenario1");
		scenario2=GameObject.Find("Scenario2");
		scenario3=GameObject.Find("Scenario3");
		scenario4=GameObject.Find("Scenario4");
		scenario2.SetActive(false);
		scenario3.SetActive(false);
		scenario4.SetActive(false);
		
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		// Binds the first scenario's character to both joysticks before NGUI_Start activates them.
		getScenario(currentScenarioCounter);
	}
	/// <summary>
	/// Each case deactivates only the previous scenario, so scenes must be loaded in order 1 to 4;
	/// any other value leaves currentScenario unchanged.
	/// </summary>
	void getScenario(int scene){
		switch(scene){
		case 1:{
				currentScenario=scenario1;
				break;
			}
		case 2:{
				onEol=0;
				scenario1.SetActive(false);
				scenario2.SetActive(true);
				currentScenario=scenario2;
				NeededOnEol=1;
				break;
			}
		case 3:{
				onEol=0;
				scenario2.SetActive(false);
				scenario3.SetActive(true);
				currentScenario=scenario3;
				break;
			}
		case 4:{
				scenario3.SetActive(false);
				scenario4.SetActive(true);
				currentScenario=scenario4;
				NeededOnEol=2;
				break;
			}
		}
		// Branches on the field rather than the parameter; every call here passes the field's own
		// value. Scenarios 1 and 2 have only eric, so erica, p2 and posp2 alias him and the rest
		// of the class can treat p1 and p2 uniformly.
		if(currentScenarioCounter==1||currentScenarioCounter==2){
			eric=currentScenario.transform.Find ("eric").gameObject;
			erica=eric;
			p1=eric.GetComponent<playerController>();
			p2=p1;
			joy1.setPlayer(eric.GetComponent<CharacterController>(),p1);
			joy2.setPlayer(eric.GetComponent<CharacterController>(),p2);
			posp1=eric.transform.position;
			posp2=posp1;
		}else{
			eric=currentScenario.transform.Find ("eric").gameObject;
			erica=currentScenario.transform.Find ("erica").gameObject;
			p1=eric.GetComponent<playerController>();
			p2=erica.GetComponent<playerController>();
			joy1.setPlayer(eric.GetComponent<CharacterController>(),eric.GetComponent<playerController>());
			joy2.setPlayer(erica.GetComponent<CharacterController>(),erica.GetComponent<playerController>());
			posp1=eric.transform.position;
			posp2=erica.transform.position;
		}
		// Called after the characters are reassigned.
		mainCam.updateCamera();
	}
	void Update () {
		switch (state){
		case State.running:{
				typingFinished = msg.GetComponent<TypewriterEffect>() == null;
				// A death of either character resets both to their start positions, without
				// restarting paths or orbs.
				if(p1.isDead||p2.isDead){
					sfx_die.Play ();
					eric.transform.position=posp1;
					erica.transform.position=posp2;
					p1.isDead=false;
					p2.isDead=false;
				}
				// Example: a new message adds a typewriter, so the button hides; once the
				// component is gone it reappears, unless dontShowNext is true (instructions 4 and
				// 12).
				if(!typingFinished &&btnNextEnabled){
					btnNextTut.SetActive (false);
					btnNextEnabled=false;
				}else if(typingFinished && !btnNextEnabled && !dontShowNext){
					btnNextTut.SetActive(true);
					btnNextEnabled=true;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Clears and repositions paths before the players restart.
	/// </summary>
	void restart(){
		restartPaths();
		p1.restart ();
		p2.restart ();
		// restart always ends unpaused: a pause in force is toggled off.
		if(inPause){
			NGUI_Pause();
		}
		pauseBTN.SetActive(true);
		state=State.running;
		mainCam.reset ();
	}
	
	/// <summary>
	/// Disables the joystick components, not their objects, and shows the same win panel that
	/// instruction 13 reveals.
	/// </summary>
	void win(){
		sfx_win.Play();
		pauseBTN.SetActive(false);
		joy1.enabled=false;
		joy2.enabled=false;
		state=State.win;
		ActiveAnimation.Play (UI_Win.animation, AnimationOrTween.Direction.Reverse);
	}
	
	void restartPaths(){
		// Destroys every orb of the three kinds, including the four spawned at instruction 9, then
		// calls rePosition on every pathManager.
		foreach(orb obj in FindObjectsOfType(typeof(orb))){
			Destroy(obj.gameObject);
		}
		foreach(Orb_ChangeCamera obj in FindObjectsOfType(typeof(Orb_ChangeCamera))){
			Destroy(obj.gameObject);
		}
		foreach(Orb_Dangereous obj in FindObjectsOfType(typeof(Orb_Dangereous))){
			Destroy(obj.gameObject);
		}
		foreach(pathManager obj in FindObjectsOfType(typeof(pathManager))){
			obj.rePosition();
		}
	}
	/// <summary>
	/// Advances only on an exact match; in scenario 4, where NeededOnEol is 2, an onEol of 1 does
	/// nothing. Unlike the next button, it never changes the scenario.
	/// </summary>
	public void checkAhead(){
		if(onEol==NeededOnEol){
			instructionNumber++;
			msgInstruction(instructionNumber);
		}
	}
	//tutorial
	private void msgInstruction(int i){
		msg.text=string.Empty;
		// A new TypewriterEffect is added for each message so the text is typed out again.
		// typingFinished is reset here; Update sets it back to true once the typewriter has typed
		// the message out and removed itself.
		msg.gameObject.AddComponent<TypewriterEffect>();
		typingFinished =false;
		// Numbers above 13 match no case and leave the label empty.
		switch(i){
		case 1:{
				msg.text="Touch either of the lower corners to use the control pad";
				dontShowNext=false;
				break;
			}
		case 2:{
				msg.text="You can choose to have the control pads shown or invisible in the option menu";
				dontShowNext=false;
				break;
			}
		case 3:{
				msg.text="Touch the arrow button when you want to move on";
				dontShowNext=false;
				break;
			}
		case 4:{
				msg.text="Try to reach the end of this path without falling off";
				dontShowNext=true;
				break;
			}
		case 5:{
				msg.text="Well done!";
				dontShowNext=false;
				break;
			}
		case 6:{
				msg.text="This game is called 2 souls for a reason...now here's the twist.";
				dontShowNext=false;
				break;
			}
		case 7:{
				msg.text="You need to control both players at the same time";
				dontShowNext=false;
				break;
			}
		case 8:{
				msg.text="That was easy, wasn't it?! Your souls can go (nearly) anywhere they like!";
				dontShowNext=false;
				break;
			}
		case 9:{
				msg.text="This world is not just for souls though, if your lucky you will find helpfull orbs";
				dontShowNext=false;
				// Spawns four orbs at fixed positions each time instruction 9 is shown.
				GameObject.Instantiate(orb,new Vector3(-5,1,-27),Quaternion.identity);
				GameObject.Instantiate(orb,new Vector3(-14,1,-27),Quaternion.identity);
				GameObject.Instantiate(orb,new Vector3(-5,1,-40),Quaternion.identity);
				GameObject.Instantiate(orb,new Vector3(-14,1,-40),Quaternion.identity);
				break;
			}
		case 10:{
				msg.text="If your not lucky you will find un-helpfull orbs, you will recognise these by their colours";
				dontShowNext=false;
				break;
			}
		case 11:{
				msg.text="Press the arrow button when you are ready for the last step";
				dontShowNext=false;
				break;
			}
		case 12:{
				msg.text="Just one last thing, don't fall off!";
				dontShowNext=true;
				break;
			}
		case 13:{
				// Final step: hides the message panel and reveals the win panel.
				UI_msg.SetActive(false);
				
				
				ActiveAnimation.Play (UI_Win.animation, AnimationOrTween.Direction.Reverse);
				break;
			}
		}
	}
	
	void uploadPlayer(){
	}
	
	//NGUI
	
	public void NGUI_mainMenu(){
		PlayerPrefs.Save();
		Application.LoadLevel("mainMenu");
	}
	public void NGUI_unlockTrophy(){
		// Writes tutorialDone as 0, then unlocks achievement 1.
		PlayerPrefs.SetInt ("tutorialDone",0);
		TrophyManager.Instance.UnlockAcheivment(1);
	}
	public void NGUI_showINFO(){
		UI_msg.SetActive(true);
	}
	public void NGUI_newGame(){
		state=State.starting;
	}
	public void NGUI_Pause(){
		// A toggle: two calls return to running. It also activates or deactivates the joystick
		// objects and sets pauseIMG depth to 2 while paused and 0 otherwise.
		inPause=!inPause;
		p1.togglePause();
		p2.togglePause();
		joy1Object.SetActive(!inPause);
		joy2Object.SetActive(!inPause);
		if(inPause){
			ActiveAnimation.Play(UI_pause.animation,AnimationOrTween.Direction.Reverse);
			state=State.pause;
			pauseIMG.depth=2;
		}else{
			ActiveAnimation.Play(UI_pause.animation,AnimationOrTween.Direction.Forward);
			state=State.running;
			pauseIMG.depth=0;
		}
	}
	public void NGUI_Start(){
		// Relies on instructionNumber already being 1, so the next button continues from message
		// 2.
		joy1Object.SetActive(true);
		joy2Object.SetActive(true);
		pauseBTN.SetActive(false);
		state=State.running;
		msgInstruction(1);
	}
	
	public void NGUI_Restart(){
		restart();
	}
	public void NGUI_NextLevel(){
		PlayerPrefs.Save();
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void NGUI_ReturnToPlay(){
		// Toggles the players' pause and re-enables the joystick components, but leaves inPause
		// unchanged.
		state=State.running;
		p1.togglePause();
		p2.togglePause();
		joy1.enabled=true;
		joy2.enabled=true;
		pauseBTN.SetActive(true);
	}
	public void NGUI_nextStepTutorial(){
		// The message is shown before the scenario switches. Going from 3 to 4 loads scenario 2,
		// from 5 to 6 loads scenario 3, and from 11 to 12 loads scenario 4.
		instructionNumber++;
		msgInstruction(instructionNumber);
		if(instructionNumber==4||instructionNumber==6||instructionNumber==12){
			currentScenarioCounter++;
			getScenario(currentScenarioCounter);
		}
	}
}
