/*
 * Menu button callbacks that record choices in PlayerPrefs and switch scenes. The difficulty,
 * web-level and tutorial buttons store "levelToLoad" (challenges also store a "ChallengeMode" of 1
 * to 3), save, then load the "loading" scene. Other callbacks open external pages, reveal unlocked
 * trophies, reset saved progress and move between the tutorial and level-selection panels. Awake
 * must find both panels by name before CheckTutorial or SkipTutorial runs, since both animate
 * them. Start plays music and requests achievement 10 whenever the menu scene starts.
 */
using UnityEngine;

public class nGui_MenuController : MonoBehaviour {
	
	private UILabel logSwarm_txt;
	private UIPanel tutorialBox;
	private UIPanel levelSelector;
	/// <summary>
	/// Counts infoTrophy calls and is never reset, so it keeps rising for the life of this
	/// component.
	/// </summary>
	private int infoCounter;
	
	/// <summary>
	/// Save flushes the mode and target before the scene switch. The three select methods differ
	/// only in the ChallengeMode value 1, 2 or 3.
	/// </summary>
	public void selectEasy(){
		PlayerPrefs.SetInt("ChallengeMode", 1);
		PlayerPrefs.SetString("levelToLoad", "challenge");
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	
	public void selectMedium(){
		PlayerPrefs.SetInt("ChallengeMode", 2);
		PlayerPrefs.SetString("levelToLoad", "challenge");
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	
	public void selectHard(){
		PlayerPrefs.SetInt("ChallengeMode", 3);
		PlayerPrefs.SetString("levelToLoad", "challenge");
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Leaves ChallengeMode at whatever was stored last; only the target scene name changes.
	/// </summary>
	public void loadWebLevel(){
		PlayerPrefs.SetString("levelToLoad", "levelWEB");
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Both store-link callbacks pass a fixed address to Application.OpenURL and store nothing.
	/// </summary>
	public void androidLink(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.twosouls");
	}
	
	public void windowsLink(){
		Application.OpenURL("http://www.windowsphone.com/en-us/store/app/two-souls/19a984c4-55f9-4869-aa9e-82104a048d1d");
	}
	
	/// <summary>
	/// Stores the value without calling Save, so it reaches disk on the next Save elsewhere or when
	/// the application quits normally.
	/// </summary>
	public void volumeSFX(float value){
		PlayerPrefs.SetFloat("volumeSFX", value);
	}
	
	/// <summary>
	/// Writes the same tutorialDone value, 0, that SkipTutorial writes, so later CheckTutorial
	/// calls go straight to the level selector.
	/// </summary>
	public void tutorial(){
		PlayerPrefs.SetInt("tutorialDone", 0);
		PlayerPrefs.SetString("levelToLoad", "tutorial");
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Does nothing when the page hosting the build already has the portal's domain in its URL;
	/// otherwise opens the portal with tracking parameters.
	/// </summary>
	public void NGUI_brarevelCheck(){
		if(Application.absoluteURL.Contains("games-portal.example"))
				return;
		else
			Application.OpenURL("http://www.games-portal.example/?utm_source=2SOULS_GAME&utm_medium=CPC&utm_content=MORE_GAMES_BUTTON&utm_campaign=GAME");
	}
	
	/// <summary>
	/// Object and key names are offset by one: slot i pairs object "emptyTrophy" + i with key
	/// "trophy" + (i + 1), so i = 0 checks trophy1 against emptyTrophy0 and i = 10 checks trophy11
	/// against emptyTrophy10.
	/// </summary>
	public void checkTrophyPage(){
		GameObject[] emptyTrophy = new GameObject[11];
		int[] trophyUnlocked = new int[11];
		for(int i = 0; i < 11; i++){
			string s = "trophy" + (i + 1);
			emptyTrophy[i] = GameObject.Find("emptyTrophy" + i);
			trophyUnlocked[i] = PlayerPrefs.GetInt(s, 0);
			// Prints the stored value directly followed by the key, e.g. "1trophy3".
			Debug.Log(trophyUnlocked[i] + s);
			// Only a stored 1 counts as unlocked; hiding the empty slot shows the earned trophy
			// beneath. A slot hidden on an earlier opening is no longer found.
			if(trophyUnlocked[i] == 1 && emptyTrophy[i] != null)
				emptyTrophy[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Rewrites the whole save to its starting state: level 1 unlocked (locked = 0), levels 2 to 20
	/// locked (1), and tutorialDone = 1, which makes CheckTutorial open the tutorial panel again.
	/// </summary>
	public void restartSTATS(){
		PlayerPrefs.SetInt("firstTime", 1);
		PlayerPrefs.SetInt("tutorialDone", 1);
		PlayerPrefs.SetInt("level1locked", 0);
		
		// Every level's score starts at 200, above every star threshold written below.
		PlayerPrefs.SetFloat("level1score", 200);
		PlayerPrefs.SetFloat("level2score", 200);
		PlayerPrefs.SetFloat("level3score", 200);
		PlayerPrefs.SetFloat("level4score", 200);
		PlayerPrefs.SetFloat("level5score", 200);
		PlayerPrefs.SetFloat("level6score", 200);
		PlayerPrefs.SetFloat("level7score", 200);
		PlayerPrefs.SetFloat("level8score", 200);
		PlayerPrefs.SetFloat("level9score", 200);
		PlayerPrefs.SetFloat("level10score", 200);
		PlayerPrefs.SetFloat("level11score", 200);
		PlayerPrefs.SetFloat("level12score", 200);
		PlayerPrefs.SetFloat("level13score", 200);
		PlayerPrefs.SetFloat("level14score", 200);
		PlayerPrefs.SetFloat("level15score", 200);
		PlayerPrefs.SetFloat("level16score", 200);
		PlayerPrefs.SetFloat("level17score", 200);
		PlayerPrefs.SetFloat("level18score", 200);
		PlayerPrefs.SetFloat("level19score", 200);
		PlayerPrefs.SetFloat("level20score", 200);
		// For each level the one-, two- and three-star thresholds descend, e.g. level 1 uses 40,
		// 22.4 and 13.6; each level's locked flag is written just before its thresholds.
		PlayerPrefs.SetFloat("level1oneStar", 40f);
		PlayerPrefs.SetFloat("level1twoStar", 22.4f);
		PlayerPrefs.SetFloat("level1threeStar", 13.6f);
		PlayerPrefs.SetInt("level2locked", 1);
		PlayerPrefs.SetFloat("level2oneStar", 42.5f);
		PlayerPrefs.SetFloat("level2twoStar", 23.8f);
		PlayerPrefs.SetFloat("level2threeStar", 14.45f);
		PlayerPrefs.SetInt("level3locked", 1);
		PlayerPrefs.SetFloat("level3oneStar", 67.5f);
		PlayerPrefs.SetFloat("level3twoStar", 37.8f);
		PlayerPrefs.SetFloat("level3threeStar", 22.95f);
		PlayerPrefs.SetInt("level4locked", 1);
		PlayerPrefs.SetFloat("level4oneStar", 47.5f);
		PlayerPrefs.SetFloat("level4twoStar", 26.6f);
		PlayerPrefs.SetFloat("level4threeStar", 16.5f);
		PlayerPrefs.SetInt("level5locked", 1);
		PlayerPrefs.SetFloat("level5oneStar", 72.5f);
		PlayerPrefs.SetFloat("level5twoStar", 40.6f);
		PlayerPrefs.SetFloat("level5threeStar", 24f);
		PlayerPrefs.SetInt("level6locked", 1);
		PlayerPrefs.SetFloat("level6oneStar", 65f);
		PlayerPrefs.SetFloat("level6twoStar", 36.4f);
		PlayerPrefs.SetFloat("level6threeStar", 22f);
		PlayerPrefs.SetInt("level7locked", 1);
		PlayerPrefs.SetFloat("level7oneStar", 40f);
		PlayerPrefs.SetFloat("level7twoStar", 22.4f);
		PlayerPrefs.SetFloat("level7threeStar", 13.6f);
		PlayerPrefs.SetInt("level8locked", 1);
		PlayerPrefs.SetFloat("level8oneStar", 35f);
		PlayerPrefs.SetFloat("level8twoStar", 19.6f);
		PlayerPrefs.SetFloat("level8threeStar", 11.5f);
		PlayerPrefs.SetInt("level9locked", 1);
		PlayerPrefs.SetFloat("level9oneStar", 40f);
		PlayerPrefs.SetFloat("level9twoStar", 26.4f);
		PlayerPrefs.SetFloat("level9threeStar", 16.5f);
		PlayerPrefs.SetInt("level10locked", 1);
		PlayerPrefs.SetFloat("level10oneStar", 35f);
		PlayerPrefs.SetFloat("level10twoStar", 25f);
		PlayerPrefs.SetFloat("level10threeStar", 20f);
		PlayerPrefs.SetInt("level11locked", 1);
		PlayerPrefs.SetFloat("level11oneStar", 35f);
		PlayerPrefs.SetFloat("level11twoStar", 22.4f);
		PlayerPrefs.SetFloat("level11threeStar", 13.6f);
		PlayerPrefs.SetInt("level12locked", 1);
		PlayerPrefs.SetFloat("level12oneStar", 40f);
		PlayerPrefs.SetFloat("level12twoStar", 33f);
		PlayerPrefs.SetFloat("level12threeStar", 25f);
		PlayerPrefs.SetInt("level13locked", 1);
		PlayerPrefs.SetFloat("level13oneStar", 60f);
		PlayerPrefs.SetFloat("level13twoStar", 46f);
		PlayerPrefs.SetFloat("level13threeStar", 35f);
		PlayerPrefs.SetInt("level14locked", 1);
		PlayerPrefs.SetFloat("level14oneStar", 60f);
		PlayerPrefs.SetFloat("level14twoStar", 46f);
		PlayerPrefs.SetFloat("level14threeStar", 38f);
		PlayerPrefs.SetInt("level15locked", 1);
		PlayerPrefs.SetFloat("level15oneStar", 50f);
		PlayerPrefs.SetFloat("level15twoStar", 38f);
		PlayerPrefs.SetFloat("level15threeStar", 25f);
		PlayerPrefs.SetInt("level16locked", 1);
		PlayerPrefs.SetFloat("level16oneStar", 60f);
		PlayerPrefs.SetFloat("level16twoStar", 40f);
		PlayerPrefs.SetFloat("level16threeStar", 20f);
		PlayerPrefs.SetInt("level17locked", 1);
		PlayerPrefs.SetFloat("level17oneStar", 80f);
		PlayerPrefs.SetFloat("level17twoStar", 60f);
		PlayerPrefs.SetFloat("level17threeStar", 40f);
		PlayerPrefs.SetInt("level18locked", 1);
		PlayerPrefs.SetFloat("level18oneStar", 60f);
		PlayerPrefs.SetFloat("level18twoStar", 50f);
		PlayerPrefs.SetFloat("level18threeStar", 40f);
		PlayerPrefs.SetInt("level19locked", 1);
		PlayerPrefs.SetFloat("level19oneStar", 65f);
		PlayerPrefs.SetFloat("level19twoStar", 50f);
		PlayerPrefs.SetFloat("level19threeStar", 40f);
		PlayerPrefs.SetInt("level20locked", 1);
		PlayerPrefs.SetFloat("level20oneStar", 35f);
		PlayerPrefs.SetFloat("level20twoStar", 25f);
		PlayerPrefs.SetFloat("level20threeStar", 20f);
		// One Save at the end writes all the values above to disk together.
		PlayerPrefs.Save();
		Debug.Log("i save it");
	}
	
	/// <summary>
	/// Achievement 7 is requested on the fifth call and again on every later call, because
	/// infoCounter is never reset.
	/// </summary>
	public void infoTrophy(){
		infoCounter++;
	
		if(infoCounter >= 5)
			TrophyManager.Instance.UnlockAcheivment(7);
	}
	
	/// <summary>
	/// A missing key defaults to 1, so on a fresh install the tutorial panel plays forward; any
	/// other stored value plays the level selector instead.
	/// </summary>
	public void CheckTutorial(){
		int tutorialStatus = PlayerPrefs.GetInt("tutorialDone", 1);
		
		if(tutorialStatus == 1)
			ActiveAnimation.Play(tutorialBox.animation, AnimationOrTween.Direction.Forward);
		else
			ActiveAnimation.Play(levelSelector.animation, AnimationOrTween.Direction.Forward);
	}
	
	/// <summary>
	/// Saves 0 so later CheckTutorial calls skip the tutorial, then plays the tutorial panel in
	/// reverse and the level selector forward.
	/// </summary>
	public void SkipTutorial(){
		PlayerPrefs.SetInt("tutorialDone", 0);
		PlayerPrefs.Save();
		ActiveAnimation.Play(tutorialBox.animation, AnimationOrTween.Direction.Reverse);
		ActiveAnimation.Play(levelSelector.animation, AnimationOrTween.Direction.Forward);
	}
	
	/// <summary>
	/// If either object is renamed, GameObject.Find returns null and the GetComponent call throws a
	/// NullReferenceException.
	/// </summary>
	void Awake(){
		tutorialBox = GameObject.Find("Panel Tutorial").GetComponent<UIPanel>();
		levelSelector = GameObject.Find("Panel level 1-10").GetComponent<UIPanel>();
	}
	
	/// <summary>
	/// Runs on every load of the menu scene, so achievement 10 is requested each time.
	/// </summary>
	void Start(){
		MusicManager.Instance.Play();
		TrophyManager.Instance.UnlockAcheivment(10);
	}
}
