using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the two-character challenge run: builds both tile paths, scrolls them, counts a score
/// weighted by the chosen mode and handles the start, pause and game-over screens.
/// </summary>
public class ChallengeController : MonoBehaviour {
		
	public enum State {idle,starting, running, dead, pause};
	// game controller State
	public State state;
	
	private bool hasDisable = true;
	// pathspawn prefeb in hierarchy
	public GameObject pathSpawn;
	// orb prefeb in hierarchy
	public GameObject orb;
	
	// last generated tile path of each characters
	private GameObject lasttile1;
	private GameObject lasttile2;
	
	// position in the line of each characters
	private int posInLine1;
	private int posInLine2;
	
	// script from p1 and p2
	public playerController p1;
    public playerController p2;

	// scripts from joystick
	private JoystickControl joy1;
	private JoystickControl joy2;
	
	private GameObject joy1Object;
	private GameObject joy2Object;
	
	// the objects itselfs
	private GameObject eric;
	private GameObject erica;

	public CameraChallenge mainCam;
	private float multiplier;
	
	private GameObject UI_pause; // UI_Pause GameObject
	private GameObject UI_start; // UI_Start GameObject
	private GameObject UI_gameOver; // UI_GameOver GameObject
	private GameObject UI_ADS;

	// ui things
	private UISprite  pauseIMG; // Sprite in pause that hides behind the menu
	private GameObject pauseBTN; // Pause Button
	private UILabel lbl_highscore; // Label for HighScore on StartUI
	private UILabel lbl_highscorePause; // Label for HighScore on pauseUI
	private UILabel lbl_scorePause; // Label for score on pauseUI
	private UILabel lbl_scoreGameOver; // Label for score on GameOverUI
	private UILabel lbl_score; // Label for score
	private UILabel lbl_NewRecord; //Label for NewRecord
	private UILabel lbl_countDown;//Label for CountDown
	public float scrollSpeed = 2; // Scroll Speed
	private Vector3 camStartPoint;// Starting position of th camera
	
	private float timer; // timer for score
	private float winTime; // winning time
	
	private bool inPause;
	
	public bool canHaveDisable;
	private float cdDisable = 10f; //cool down for disable power
	private float HighScore; // saving high score
	private float actualScore; // used for saving high score
	
	private float spawnTimer = 0.5f; // timer before spawning more paths
	
	private float difficulty = 1f;// level of difficulty

	
	private float coolDown = 3; // wait before start countdown
	
	private int adCheck; // helper for ads
	
	public Material[] myMaterials = new Material[9]; // material list
	
	// SoundBank
	public AudioSource sfx_die; // Death

	private void Awake()
	{
	}


	// Use this for initialization
	void Start () {
		state = State.idle;
		// A default of 1 means any score above 1 counts as a record on a first play.
		HighScore = PlayerPrefs.GetFloat("ChallengeHighScore",1);
		calcDifficulty();
		int rand = Random.Range(0,9);
		pathSpawn.renderer.material = myMaterials[rand];
		
 		// Joysticks setted to variables
		joy1 = GameObject.Find("Joystick1").GetComponent<JoystickControl>();
		joy2 = GameObject.Find("Joystick2").GetComponent<JoystickControl>();
		joy1Object = GameObject.Find("Joystick1");
		joy2Object = GameObject.Find("Joystick2");
		
		// ui setted to variables
		UI_pause = GameObject.Find("Panel_ui_pause"); //Setted GameObject
		UI_start = GameObject.Find("Panel_ui_Start"); //Setted GameObject
		UI_gameOver = GameObject.Find("Panel_ui_GameOver");//Setted GameObject
		UI_ADS = GameObject.Find("Panel_ui_Ad");

		UI_ADS.SetActive(false);

		lbl_highscore =	 GameObject.Find("Lbl_highScore").GetComponent<UILabel>();
		lbl_highscorePause = GameObject.Find("lbl_HighScorePause").GetComponent<UILabel>();
		lbl_highscore.text = HighScore.ToString("F0");
		lbl_highscorePause.text = HighScore.ToString("F0");
		lbl_score =	 GameObject.Find("scoreUI").GetComponent<UILabel>();	
		lbl_scoreGameOver = GameObject.Find("lbl_GameOverScore").GetComponent<UILabel>();
		lbl_scorePause = GameObject.Find("lbl_scorePause").GetComponent<UILabel>();
		lbl_NewRecord = GameObject.Find("lbl_Record").GetComponent<UILabel>();
		lbl_countDown = GameObject.Find("countDown").GetComponent<UILabel>();
		
		pauseBTN = GameObject.Find("pause_Btn");

		pauseIMG = GameObject.Find("playIMG").GetComponent<UISprite>();
		
		ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Forward); //Animation for pauseMenu
		
		ActiveAnimation.Play(UI_gameOver.animation, AnimationOrTween.Direction.Forward); //Animation for GameOverMenu
		
		ActiveAnimation.Play(UI_start.animation, AnimationOrTween.Direction.Reverse);//Animation for startMenu	

		timer = 0; // setted zero
		
		pauseBTN.SetActive(false);

		//difficultySetup according to difficulty Level
		pathSpawn.transform.localScale = new Vector3(difficulty,difficulty,difficulty);
		
		
		firstTiles();
		
		eric = GameObject.Find ("eric");
		erica = GameObject.Find ("erica");
		p1 = eric.GetComponent<playerController>();
		p2 = erica.GetComponent<playerController>();
		
		// joysticks controlers set
		joy1.setPlayer(eric.GetComponent<CharacterController>(), eric.GetComponent<playerController>());
		joy2.setPlayer(erica.GetComponent<CharacterController>(), erica.GetComponent<playerController>());
		
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		
		// camera set	
		mainCam = GameObject.Find ("Camera").GetComponent<CameraChallenge>();
		
		// start to play music
		MusicManager.Instance.Play();
	}
	
	/// <summary>
	/// A larger difficulty means bigger, longer tiles and a lower score multiplier: mode 1 gives
	/// tiles 2 units long and scores 1 per second, mode 3 gives tiles 1 unit long and scores 2 per
	/// second.
	/// </summary>
	private void calcDifficulty()
	{
		// Any stored value other than 1, 2 or 3 leaves difficulty at 1 and multiplier at 0, so
		// every score shows as 0.
		int id = PlayerPrefs.GetInt("ChallengeMode",1);
		switch(id)
		{
			case 1:
				difficulty = 2;
				multiplier = 1;
				break;
			case 2:
				difficulty = 1.5f;
				multiplier = 1.5f;
				break;
			case 3:
				difficulty = 1;
				multiplier = 2f;
				break;
		}
	}
	
	private void firstTiles()
	{
		// The first tile sits one unit under each character so they start standing on the path.
		lasttile1 = (GameObject)Instantiate(pathSpawn, new Vector3(p1.transform.position.x, p1.transform.position.y-1, p1.transform.position.z), Quaternion.Euler(-90, 0, 0));
		lasttile2 = (GameObject)Instantiate(pathSpawn, new Vector3(p2.transform.position.x, p2.transform.position.y-1, p2.transform.position.z), Quaternion.Euler(-90, 0, 0));

		// The two lines start at different lanes; drawNew keeps each between 1 and 4 by forcing a
		// turn at either edge.
		posInLine1 = 3;
		posInLine2 = 2;
		
		// Ten rows are generated in advance, so the path reaches well ahead before the run starts.
		for(int i = 0; i<10; i++)
		{
			spawnNew();
		}
		// Only one orb is placed per path build; spawnNew clears this flag once it has placed it.
		canHaveDisable = true;
	}
	

	// Update is called once per frame
	void Update () {
	
		switch(state)
		{
			case State.idle:
				break;
			case State.starting:
				coolDown -= Time.deltaTime;
				// Shows the remaining seconds rounded, so 2.6 displays as 3; the run begins as
				// soon as it drops under 1, so "0" is never shown.
				lbl_countDown.text = string.Format("{0:0}", coolDown % 60);
				if(coolDown < 1)
				{
					joy1Object.SetActive(true);
					joy2Object.SetActive(true);
					joy1.enabled = true;
					joy2.enabled = true;
					state = State.running;
					lbl_countDown.enabled = false;
					lbl_score.enabled = true;
					pauseBTN.SetActive(true);
					// Reset here so the next restart counts down from 3 again.
					coolDown = 3;
				}
				break;
			case State.running:
				timer += Time.deltaTime;
				float c1, c2, aux;
				c1 = p1.transform.position.z;
				c2 = p2.transform.position.z;
				aux = Mathf.Max(c1,c2);
				// Speed follows the leading character, so falling back slows the scroll; at z =
				// -46 it gives 1.6 and it reaches the 4 cap once z is -43 or more.
				scrollSpeed = Mathf.Clamp(aux+47,1.6f,4f);
				p1.pushBack(scrollSpeed);
				p2.pushBack(scrollSpeed);
				
				lbl_score.text = CalcScore(timer);
				
				if(p1.isDead || p2.isDead)
					GameOver();
				
				// New rows are added only when both lines' newest tiles have scrolled behind z =
				// 0, and each call extends both lines together.
				if(Mathf.Max(lasttile1.transform.position.z, lasttile2.transform.position.z) < 0)
				{
					spawnNew();
				}
				break;
			case State.dead:
				break;

		}
	}

	public void randDisable()
	{
		// generate random number from 1 to 5 to switch case the disabler
		int disableType = Random.Range(1,6);
		// Duration is an integer from 4 to 7 seconds; Random.Range with ints excludes the upper
		// bound.
		int duration = Random.Range(4,8);
		switch(disableType)
		{
			case 1:
				mainCam.shake(duration);
				break;
			case 2:
				mainCam.tilt(-25, duration);
				break;
			case 3:
				mainCam.tilt(25, duration);
				break;
			case 4:
				joy1.speed = 5;
				StartCoroutine(JoystickDisable(duration));
				break;
			case 5:
				joy2.speed = 6;
				StartCoroutine(JoystickDisable(duration));
				break;
		}
	}
	
	// Courotine for disable when the boop is used.
	IEnumerator JoystickDisable(float time)
	{
        float t = 0;

        while (t < 1)
        {
            // Dividing by the duration makes t reach 1 after roughly that many seconds of frame
            // time.
            t += Time.deltaTime / time; 
            yield return new WaitForSeconds(0); // wait for next frame
        }
		
		print("RETURN TO NORMAL SPEED");
		joy1.speed = 3;
		joy2.speed = 3;
	}
	
	
	private void GameOver()
	{
		// The ad panel appears at most once every fourth game over, counting from this counter.
		if(adCheck >=3){
			UI_ADS.SetActive(true);
			adCheck = 0;
		}
		adCheck++;
		// Stopping the coroutines here keeps a running handicap timer from firing after the speeds
		// are reset below.
		StopAllCoroutines();
		joy1.speed = 3;
		joy2.speed = 3;
		mainCam.reset();
		actualScore = timer;
		sfx_die.Play();
		destroyPaths();
		state = State.dead;
		pauseBTN.SetActive(false);
		lbl_score.enabled = false;
		ActiveAnimation.Play(UI_gameOver.animation, AnimationOrTween.Direction.Reverse); //Put GameOver Menu
		
		joy1Object.SetActive(false);
		joy2Object.SetActive(false);
		
		lbl_scoreGameOver.text = CalcScore(timer);
		
		// The stored record holds the weighted score, the same value CalcScore shows, not the raw
		// time.
		if(HighScore < timer*multiplier)
		{
			lbl_NewRecord.text = "RECORD!";
			PlayerPrefs.SetFloat("ChallengeHighScore",timer*multiplier);
			HighScore = timer*multiplier;
			lbl_highscore.text = HighScore.ToString("F0");
			lbl_highscorePause.text = HighScore.ToString("F0");
		}
		else
			lbl_NewRecord.text = string.Empty;
	}
	
	public void spawnNew()
	{
		int decisionNextLineP1 = Random.Range(0,3);
		int decisionNextLineP2 = Random.Range(0,3);
		drawNew(decisionNextLineP1, 1);
		drawNew(decisionNextLineP2, 2);
		if(canHaveDisable)
		{
			int randLine = Random.Range(0,2);
			Vector3 spot = Vector3.zero;
			if(randLine == 1)
			{
				spot = lasttile1.transform.position;
			}
			else
			{
				spot = lasttile2.transform.position;
			}
			Vector3 spot2 = new Vector3(spot.x+0.5f,spot.y+1,spot.z);
			GameObject newOrb = (GameObject)Instantiate(orb, spot2, Quaternion.Euler(-90,0,0));
			// The orb is always parented to line 1's last tile, even when it is placed over line
			// 2.
			newOrb.transform.parent = lasttile1.transform;
			canHaveDisable = false;
		}

	}
	
	// draw the tiles of each line, rand = decision, line = lineNumber
	private void drawNew(int rand, int line)
	{
		// A roll of 0 goes straight; otherwise the lane edge overrides the roll, so a turn can
		// never take the line past lane 1 or 4.
		if(line == 1)
		{
			if(rand == 0)
			{
				drawCombo1(lasttile1.transform.position, 1);
				return;
			}

			if(posInLine1 == 1)
			{
				drawCombo3(lasttile1.transform.position, 1);
				posInLine1++;
				return;
			}
			if(posInLine1 == 4)
			{
				drawCombo2(lasttile1.transform.position, 1);
				posInLine1--;
				return;
			}
			
			if(rand == 1)
			{
				drawCombo3(lasttile1.transform.position, 1);
				posInLine1++;
				return;
			}
			if(rand == 2)
			{
				drawCombo2(lasttile1.transform.position, 1);
				posInLine1--;
				return;
			}
			
		}
		else
		{
			if(rand == 0)
			{
				drawCombo1(lasttile2.transform.position, 2);
				return;
			}

			if(posInLine2 == 1)
			{
				drawCombo3(lasttile2.transform.position, 2);
				posInLine2++;
				return;
			}
			if(posInLine2 == 4)
			{
				drawCombo2(lasttile2.transform.position, 2);
				posInLine2--;
				return;
			}
			
			if(rand == 1)
			{
				drawCombo3(lasttile2.transform.position, 2);
				posInLine2++;
				return;
			}
			if(rand == 2)
			{
				drawCombo2(lasttile2.transform.position, 2);
				posInLine2--;
				return;
			}
		}
			
	}
	
	// draws the right possible way if the character are in the first line(up) and the second line(stright)
	private void drawCombo1(Vector3 pos, int line)
	{
		GameObject newLastTile = (GameObject)Instantiate(pathSpawn, new Vector3(pos.x+0, pos.y, pos.z + (1*difficulty)), Quaternion.Euler(-90, 0, 0));
		if(line ==1)
		{
			lasttile1 = newLastTile;
		}
		else
		{
			lasttile2 = newLastTile;
		}
	}
	
	// draws the right possible way if the character are in the second line(right) and the third line(up)
	private void drawCombo2(Vector3 pos, int line)
	{
		// Three tiles make an L-shaped step: one forward, one diagonal toward -x, then one more
		// forward, so the line advances two tile lengths.
		Vector3 shiftUp = new Vector3(0, 0, (1*difficulty));
		Vector3 shiftright = new Vector3(-1*difficulty, 0, 1 * difficulty);
		Vector3 shiftLastUp = new Vector3(-1*difficulty, 0, 2 * difficulty);
		Instantiate(pathSpawn, pos + shiftUp, Quaternion.Euler (-90, 0, 0));
		Instantiate(pathSpawn, pos + shiftright, Quaternion.Euler (-90, 0, 0));
		GameObject newLastTile = (GameObject)Instantiate(pathSpawn, pos + shiftLastUp, Quaternion.Euler (-90, 0, 0));
		if(line ==1)
		{
			lasttile1 = newLastTile;
		}
		else
		{
			lasttile2 = newLastTile;
		}
	}
	
	// draws the right possible way if the character are in the third line(left) and the first line(up)
	private void drawCombo3(Vector3 pos, int line)
	{
		// Mirror of drawCombo2 toward +x; each step is scaled by difficulty so tiles still meet at
		// every scale.
		Vector3 shiftUp = new Vector3(0, 0, (1*difficulty));
		Vector3 shiftright = new Vector3((1*difficulty), 0, 1 * difficulty);
		Vector3 shiftLastUp = new Vector3((1*difficulty), 0, 2 * difficulty);
		Instantiate(pathSpawn, pos + shiftUp, Quaternion.Euler (-90, 0, 0));
		Instantiate(pathSpawn, pos + shiftright, Quaternion.Euler (-90, 0, 0));
		GameObject newLastTile = (GameObject)Instantiate(pathSpawn, pos + shiftLastUp, Quaternion.Euler (-90, 0, 0));
		if(line ==1)
		{
			lasttile1 = newLastTile;
		}
		else
		{
			lasttile2 = newLastTile;
		}
	}
	
	private string CalcScore(float time)
	{
		return (time*multiplier).ToString("F0");
	}
	
	private void restart()
	{
		p1.restart();
		p2.restart();
		restartPaths();
		timer = 0;
		// If the game is paused this toggles it back out, so the characters and joysticks leave
		// the paused state before the countdown begins.
		if(inPause)
			NGUI_Pause();
		pauseBTN.SetActive(false);
		lbl_countDown.enabled = true;
		state = State.starting;
	}
	private void destroyPaths()
	{
		foreach(PathChallenge path in FindObjectsOfType(typeof(PathChallenge)))
		{
			Destroy(path.gameObject);
		}
		foreach(orb_challenge orb in FindObjectsOfType(typeof(orb_challenge)))
		{
			Destroy(orb.gameObject);
		}
	}
	
	private void restartPaths()
	{
		int rand = Random.Range(0,9);
		pathSpawn.renderer.material = myMaterials[rand];
		// Existing tiles and orbs are removed before firstTiles builds fresh ones from the current
		// character positions.
		destroyPaths();
		firstTiles();
		canHaveDisable = true;
	}
	
	#region NGUI_Calls
	public void NGUI_mainMenu()
	{
		PlayerPrefs.Save();
		Application.LoadLevel("mainMenu");
	}
	public void NGUI_brarevelCheck()
	{
		// The link is skipped when the page is already on the same portal.
		if(Application.absoluteURL.Contains("gamesportal.example"))
			return;
		Application.OpenURL("http://www.gamesportal.example/?utm_source=2SOULS_GAME&utm_medium=CPC&utm_content=MORE_GAMES_BUTTON&utm_campaign=GAME");
	}
	public void androidLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
	}
	public void windowsLink()
	{
		Application.OpenURL("http://www.windowsphone.com/en-us/store/app/two-souls/APP_STORE_ID" );
	}
	public void NGUI_closeAD()
	{
		UI_ADS.SetActive(false);
	}
	public void NGUI_newGame()
	{
		state = State.starting;
	}
	
	public void NGUI_Pause()
	{
		// Each call flips the pause state, so calls must come in pairs; restart relies on this to
		// leave a pause.
		inPause=!inPause;
		p1.togglePause();
		p2.togglePause();
		joy1Object.SetActive(!inPause);
		joy2Object.SetActive(!inPause);
		
		if(inPause)
		{
			ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Reverse); //Put pause Menu
			state = State.pause;
			lbl_scorePause.text = CalcScore(timer);
			pauseIMG.depth = 2; // Setted Pause button image behind the Pause menu
		}
		else
		{		
			ActiveAnimation.Play(UI_pause.animation, AnimationOrTween.Direction.Forward); //Hide pause Menu	
			state = State.running;
			pauseIMG.depth = 0; // setted PAuse button image behind the pause menu
		}
		
	}
	public void NGUI_Start()
	{
		state = State.starting;
	}
	
	public void NGUI_Restart()
	{
		restart();
	}
	#endregion
	public void NGUI_NextLevel()
	{
		PlayerPrefs.Save();
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
