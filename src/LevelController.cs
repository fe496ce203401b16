/*
 * Runs one level as a state machine. Start finds the UI panels, labels and both characters by
 * name, loads the star time limits, binds the two joysticks and hides them. Update then counts
 * down in starting and times the run in running. It switches to dead when either character dies,
 * or calls win() when playerOnEOL reaches 2. win() grades the time, stores the best time and
 * unlocks the next level, while the public NGUI_ methods are button handlers that start, pause,
 * restart or leave the level.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	public enum State {
	    idle,
		starting,
		running,
		dead,
		win,
		pause
	}
	public State state = State.idle;
	public GameObject NGUI;
	public playerController p1,p2;
	private GameObject eric,erica;
	public JoystickControl joy1,joy2;
	private GameObject joy1Object, joy2Object;
	public CameraFollower mainCam;
	public pathManager[] paths;
	
	
	//NGUI
	private GameObject UI,pauseBTN,UI_start,UI_gameOver,UI_Win,UI_pause, UI_ADS;
	
	
	//NGUI SCORES MAGIC
	private float scoreP1,scoreP2,scoreP3;
	private UILabel score1,score1p,score2,score2p,score3,score3p,scoreGameOver,
	scoreTxt,scorePause,scoreWin,sorryNoWin, countDown;
	private UISprite star1,star2,star3;
    private UISprite pauseIMG;
	
	
	//Other Variables
	private float coolDown = 3f; 						//CoolDown timer variable
	private Vector3 camStartPoint;
	private float timer;
	private float winTime;
	private bool inPause = false;
	/// <summary>
	/// Counts deaths in this scene so that every third one shows the ads panel.
	/// </summary>
	private int adCheck = 0;
	public AudioSource sfx_die, sfx_win;
	
	
	
	/// <summary>
	/// Update calls win() as soon as this equals 2 while running.
	/// </summary>
	[HideInInspector]
	public int playerOnEOL;
	/// <summary>
	/// Death total read from the dieCounter preference in Start.
	/// </summary>
	private int dieCounter;
	
	#region WORKINPROGRESS	
	/// <summary>
	/// Instantiated in Awake so the UI copy already exists when Start looks up its panels and
	/// labels by name.
	/// </summary>
	void Awake(){
		if(NGUI != null){
			GameObject.Instantiate(NGUI,Vector3.zero,Quaternion.identity);
		}	
	}

	// Use this for initialization
	void Start () {
		state = State.idle;
		// GameObject.Find sees only active objects, so both joysticks are looked up here before
		// being switched off at the end of Start.
		joy1Object = GameObject.Find("Joystick1");
		joy2Object = GameObject.Find("Joystick2");
		joy1 = joy1Object.GetComponent<JoystickControl>();
		joy2 = joy2Object.GetComponent<JoystickControl>();
		dieCounter = PlayerPrefs.GetInt("dieCounter",0);

		mainCam = GameObject.Find("Camera").GetComponent<CameraFollower>();
		
		#region NGUI
		//NGUI
		UI = GameObject.Find("Panel_ui_pause");
        UI_start = GameObject.Find("Panel_ui_Start");
		UI_gameOver = GameObject.Find("Panel_ui_GameOver");
		UI_Win = GameObject.Find("Panel_ui_Win");
		UI_pause = GameObject.Find("Panel_ui_pause");
		UI_ADS = GameObject.Find("Panel_ui_Ads");
        // The ads panel is found first and only then hidden, since it could not be found by name
        // once inactive.
        UI_ADS.SetActive(false);
		score1 = GameObject.Find("score1Label").GetComponent<UILabel>();
		score2 = GameObject.Find("score2Label").GetComponent<UILabel>();
		score3 = GameObject.Find("score3Label").GetComponent<UILabel>();
		score1p = GameObject.Find("score1Pause").GetComponent<UILabel>();
		score2p = GameObject.Find("score2Pause").GetComponent<UILabel>();
		score3p = GameObject.Find("score3Pause").GetComponent<UILabel>();
		scoreTxt = GameObject.Find("scoreTime").GetComponent<UILabel>();
		scoreGameOver = GameObject.Find("scoreGameOver").GetComponent<UILabel>();
		scorePause = GameObject.Find("scorePause").GetComponent<UILabel>();
		scoreWin = GameObject.Find("scoreWin").GetComponent<UILabel>();
		sorryNoWin = GameObject.Find("noWin").GetComponent<UILabel>();
		countDown = GameObject.Find("countDown").GetComponent<UILabel>();
		star1 = GameObject.Find("star1").GetComponent<UISprite>();
		star2 = GameObject.Find("star2").GetComponent<UISprite>();
		star3 = GameObject.Find("star3").GetComponent<UISprite>();
		pauseBTN = GameObject.Find("pause_Btn");
        pauseIMG = GameObject.Find("playIMG").GetComponent<UISprite>();
		
		// By the convention of win() and NGUI_Pause, where Reverse shows a panel and Forward hides
		// it, this leaves only the start panel shown.
		ActiveAnimation.Play(UI.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play(UI_gameOver.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play(UI_Win.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Forward);
		ActiveAnimation.Play(UI_start.animation, AnimationOrTween.Direction.Reverse);
		
		#endregion
		
		timer = 0;
		
		#region grab scores
		//grab scores
		scoreP1 = PlayerPrefs.GetFloat(Application.loadedLevelName + "oneStar",200f);
		scoreP2 = PlayerPrefs.GetFloat(Application.loadedLevelName + "twoStar",178f);
		scoreP3 = PlayerPrefs.GetFloat(Application.loadedLevelName + "threeStar",120f);
		#endregion
		
		#region NGUI stuff
		//NGUI	
		score1.text = CalcScore(scoreP1);
		score2.text = CalcScore(scoreP2);
		score3.text = CalcScore(scoreP3);
		
		score1p.text = score1.text;
		score2p.text = score2.text;
		score3p.text = score3.text;
		// The pause button stays hidden until the countdown ends in Update.
		pauseBTN.SetActive(false);
		#endregion

		eric = GameObject.Find("eric");
		erica = GameObject.Find("erica");
		
		p1 = eric.GetComponent<playerController>();
		p2 = erica.GetComponent<playerController>();
		
		joy1.setPlayer(eric.GetComponent<CharacterController>(),eric.GetComponent<playerController>());
		joy2.setPlayer(erica.GetComponent<CharacterController>(),erica.GetComponent<playerController>());
		
		// Joysticks stay off until the countdown ends, so neither character can move before then.
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		
		Debug.Log("i change the music");
		MusicManager.Instance.Play();
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
			case State.idle:	
				break;
			case State.starting:
				coolDown -= Time.deltaTime;
				// {0:0} rounds, so starting from 3 the label reads 3 until 2.5, then 2 until 1.5,
				// then 1 until the run begins below 1, about two seconds in all.
				countDown.text = string.Format("{0:0}",coolDown % 60);
				if(coolDown < 1){								//if coolDown ends you start the level
					joy1Object.SetActive(true);
					joy2Object.SetActive(true);
					state = State.running;
					countDown.enabled = false;
					scoreTxt.enabled = true;
					pauseBTN.SetActive(true);
					coolDown = 3f;
				}
				break;
			case State.running:								//Level running in case the level is done
				timer += Time.deltaTime;
				scoreTxt.text = CalcScore(timer);

				// Either character dying ends the run for both; state becomes dead, so this block
				// runs once per death.
				if(p1.isDead || p2.isDead){
					adCheck ++;
					// Example: the first and second deaths only raise adCheck; the third shows the
					// ads panel and sets it back to 0.
					if(adCheck >= 3){
						UI_ADS.SetActive(true);
						adCheck = 0;
					}

					sfx_die.Play();
					pauseBTN.SetActive(false);
					ActiveAnimation.Play(UI_gameOver.animation, 
						AnimationOrTween.Direction.Reverse);
					scoreGameOver.text = CalcScore(timer);
					joy1Object.SetActive(false);
					joy2Object.SetActive(false);
					state = State.dead;
					dieCounter++;

					// The count is only saved up to 50; past 50 each further death requests trophy
					// 8 again, which UnlockAcheivment ignores once it is stored.
					if(dieCounter > 50)
					{
						TrophyManager.Instance.UnlockAcheivment(8);
					}
					
					if(dieCounter <= 50)
					{
						PlayerPrefs.SetInt("dieCounter", dieCounter);
					}
				}
				// This is checked after the death block, so if a death and the second arrival fall
				// in the same frame, win() still runs and replaces dead with win.
				if(playerOnEOL == 2){
					win();
				}
				break;
			case State.dead:
				//Being handled on "running" section;
				break;
			case State.win:
				
				break;
			case State.pause:
				
				break;
		}
	
	}
	/// <summary>
	/// Formats seconds for the labels. Example: 75.456 gives intTime 7545, minutes 1, seconds 15
	/// and fraction 45, so "1:15.45". Under a minute the minutes are dropped, so 9.5 gives "09:50",
	/// meaning seconds then hundredths.
	/// </summary>
	private string CalcScore(float time){
		
		int intTime = (int)(time * 100.0f);
		
		float minutes = Mathf.Floor(time / 60);
		// Whole seconds, so the {1:00} format cannot round them up.
		float seconds = Mathf.Floor(time % 60);
		float fraction = intTime % 100;
		
		//format milliseconds into something prettier
		if(minutes > 0)
		{
			return System.String.Format("{0:0}:{1:00}.{2:00}", minutes, seconds, fraction);
		}
		else
		{
			return System.String.Format("{0:00}:{1:00}", seconds, fraction);
		}
	}
	
	/// <summary>
	/// A paused game is first unpaused through NGUI_Pause so the players' pause toggles and inPause
	/// agree again. The joysticks that call turns on are then hidden, and state is set to starting,
	/// overriding the running state NGUI_Pause set.
	/// </summary>
	private void restart(){
		if(inPause){
			NGUI_Pause();
		}
		
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		
		restartPaths();							//to restart for multiple paths function but they are not using the array due the little time i have
		p1.restart();
		p2.restart();
		timer = 0;
		pauseBTN.SetActive(false);
		countDown.enabled = true;
		scoreTxt.enabled = false;
		state = State.starting;
		mainCam.reset();
	}
	
	/// <summary>
	/// Called from Update while running; the switch to win keeps it from running twice. Example
	/// with the default limits 200, 178 and 120: a 150 second run is at most 178 but above 120, so
	/// two stars show, and because it is under 200 the next level is unlocked.
	/// </summary>
	private void win(){
		UI_ADS.SetActive(true);
		sfx_win.Play();
		
		//WIN CONDITION 
		float soManyPoints = timer;
		// Best time for this scene, 100 when none is stored; only a lower time replaces it.
		float lowestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "score",100);
		
		scoreTxt.enabled = false;
		pauseBTN.SetActive(false);
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		
		state = State.win;
		
		scoreWin.text = CalcScore(soManyPoints);
		
		if(timer < lowestScore){
			PlayerPrefs.SetFloat(Application.loadedLevelName + "score", timer);
			PlayerPrefs.Save();
		}
		
		if(soManyPoints < scoreP1){
			// Lock flag of the next scene by build index, where 1 (also the default) means locked.
			// CheckLevels runs only on the run that first unlocks it, so replays do not count
			// twice.
			int levelState = PlayerPrefs.GetInt("level"+ (Application.loadedLevel + 1) + "locked", 1);
			if(levelState == 1){
				PlayerPrefs.SetInt("level"+(Application.loadedLevel + 1) + "locked",0);
				PlayerPrefs.Save();
				
				//To Record Platinum
				TrophyManager.Instance.CheckLevels();
			}
		}
		
		//This could be calculated in a widget but there is even less for it
		if(soManyPoints > scoreP1){
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
			sorryNoWin.enabled = true;
		}else if(soManyPoints <= scoreP1 && soManyPoints > scoreP2){
			star1.enabled = true;
			star2.enabled = false;
			star3.enabled = false;
			sorryNoWin.enabled = false;
		}else if(soManyPoints <= scoreP2 && soManyPoints > scoreP3){
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = false;
			sorryNoWin.enabled = false;
		}else if(soManyPoints <= scoreP3){
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = true;
			sorryNoWin.enabled = false;
		}
		ActiveAnimation.Play(UI_Win.animation, AnimationOrTween.Direction.Reverse);
	}
	/// <summary>
	/// Destroys every orb, camera orb and dangerous orb in the scene, then repositions every
	/// pathManager so the paths start over.
	/// </summary>
	private void restartPaths(){
		foreach (orb theOrb in FindObjectsOfType(typeof(orb)))			//SO this could go in a function from the path but oh well. it is losing more time
		{
			Destroy(theOrb.gameObject);
		}
		foreach(Orb_ChangeCamera theOrb in FindObjectsOfType(typeof(Orb_ChangeCamera))){
			Destroy(theOrb.gameObject);
		}
		foreach(Orb_Dangereous theOrb in FindObjectsOfType(typeof(Orb_Dangereous))){
			Destroy(theOrb.gameObject);
		}
		
		foreach(pathManager thePath in FindObjectsOfType(typeof(pathManager))){
			thePath.rePosition();
		}
	}
	
#endregion	
	
	
#region NGUI
	public void NGUI_mainMenu () {
		PlayerPrefs.Save();
		Application.LoadLevel("mainMenu");
	}
    public void NGUI_brarevelCheck()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
        {
        }
        else
        {
            Application.OpenURL(
                "http://www.bratalin.com/?utm_source=2SOULS_GAME&utm_medium=CPC&utm_content=MORE_GAMES_BUTTON&utm_campaign=GAME");
        }
    }

	public void androidLink(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sysaVan.twosouls");
	}

	public void windowsLink(){
		Application.OpenURL("http://www.windowsphone.com/en-us/store/app/two-souls/19a984c4-55f9-4869-aa9e-82104a048d1d");
	}

	public void NGUI_closeAD()
	{
		UI_ADS.SetActive(false);
	}

	public void NGUI_newGame(){
		state = LevelController.State.starting;
	}
	/// <summary>
	/// Each call flips the pause: both players toggle, the joysticks show only while unpaused, the
	/// pause panel animates in or out, state moves between pause and running, and the play image's
	/// depth switches between 2 and 0.
	/// </summary>
	public void NGUI_Pause(){
		inPause = !inPause;
		p1.togglePause();
		p2.togglePause();
		joy1Object.SetActive(!inPause);
		joy2Object.SetActive(!inPause);
		if(inPause){
			ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Reverse);
			state = LevelController.State.pause;
			scorePause.text = CalcScore(timer);
            pauseIMG.depth = 2;
		}else{
			ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Forward);
			state = LevelController.State.running;
			
            pauseIMG.depth = 0;
		}
	}

	/// <summary>
	/// Starts the countdown after clearing the paths, without the timer, player and camera resets
	/// that restart() also does.
	/// </summary>
	public void NGUI_Start(){
		pauseBTN.SetActive(false);
		state = LevelController.State.starting;
		restartPaths();
	}
	
	public void NGUI_Restart(){
		restart();
	}
	
	/// <summary>
	/// Loads the scene after this one in build order, saving PlayerPrefs first.
	/// </summary>
	public void NGUI_NextLevel(){
		PlayerPrefs.Save();
		Application.LoadLevel(Application.loadedLevel+1);
		
	}
#endregion
}
