/*
 * Seeds PlayerPrefs on the first launch with a lock flag and three star thresholds for each of
 * levels 1 to 20, and can unlock every level when unlocked is set. The keys are level<N>locked,
 * level<N>oneStar, level<N>twoStar and level<N>threeStar. These match what testNGUI reads as its
 * object name plus a suffix, so a level button must be named level<N>. The thresholds fall from
 * oneStar to threeStar because testNGUI gives more stars the lower the stored score is. Awake does
 * all the work and saves at its end.
 */
using UnityEngine;
public class playerPrefabsInitializer : MonoBehaviour {
	/// <summary>
	/// Set in the Inspector to open all 20 levels and store tutorialDone as 1 on every Awake.
	/// </summary>
	public bool unlocked = false;
 
	/// <summary>
	/// Awake runs before any Start in the loaded scene, so Start methods see these keys.
	/// </summary>
	void Awake()
	{ 
		// The firstTime key marks that the defaults were written. Once it exists this block is
		// skipped, so later changes to these keys survive restarts.
		if(!PlayerPrefs.HasKey("firstTime")){
			PlayerPrefs.SetInt("firstTime",1);
			// Level 1 starts open (0); every other level starts locked (1).
			PlayerPrefs.SetInt("level1locked",0);
			// Example with testNGUI: a score of 20 on this level is above 13.6 but at most 22.4,
			// which gives two stars.
			PlayerPrefs.SetFloat("level1oneStar",40);
			PlayerPrefs.SetFloat("level1twoStar",22.4f);
			PlayerPrefs.SetFloat("level1threeStar",13.6f);
			
			PlayerPrefs.SetInt("level2locked",1);
			// For levels 1 to 8, each twoStar is 0.56 times oneStar, so 42.5 gives 23.8.
			PlayerPrefs.SetFloat("level2oneStar",42.5f);
			PlayerPrefs.SetFloat("level2twoStar",23.8f);
			PlayerPrefs.SetFloat("level2threeStar",14.45f);
			
			PlayerPrefs.SetInt("level3locked",1);
			PlayerPrefs.SetFloat("level3oneStar",67.5f);
			PlayerPrefs.SetFloat("level3twoStar",37.8f);
			PlayerPrefs.SetFloat("level3threeStar",22.95f);
			
			PlayerPrefs.SetInt("level4locked",1);
			PlayerPrefs.SetFloat("level4oneStar",47.5f);
			PlayerPrefs.SetFloat("level4twoStar",26.6f);
			PlayerPrefs.SetFloat("level4threeStar",16.5f);
			
			PlayerPrefs.SetInt("level5locked",1);
			PlayerPrefs.SetFloat("level5oneStar",72.5f);
			PlayerPrefs.SetFloat("level5twoStar",40.6f);
			PlayerPrefs.SetFloat("level5threeStar",24f);
			
			PlayerPrefs.SetInt("level6locked",1);
			PlayerPrefs.SetFloat("level6oneStar",65f);
			PlayerPrefs.SetFloat("level6twoStar",36.4f);
			PlayerPrefs.SetFloat("level6threeStar",22f);
			
			PlayerPrefs.SetInt("level7locked",1);
			PlayerPrefs.SetFloat("level7oneStar",40);
			PlayerPrefs.SetFloat("level7twoStar",22.4f);
			PlayerPrefs.SetFloat("level7threeStar",13.6f);
			
			PlayerPrefs.SetInt("level8locked",1);
			PlayerPrefs.SetFloat("level8oneStar",35f);
			PlayerPrefs.SetFloat("level8twoStar",19.6f);
			PlayerPrefs.SetFloat("level8threeStar",11.5f);
			
			PlayerPrefs.SetInt("level9locked",1);
			// Here twoStar is 26.4 against a oneStar of 40, a different ratio from levels 1 to 8.
			PlayerPrefs.SetFloat("level9oneStar",40);
			PlayerPrefs.SetFloat("level9twoStar",26.4f);
			PlayerPrefs.SetFloat("level9threeStar",16.5f);
			
			PlayerPrefs.SetInt("level10locked",1);
			PlayerPrefs.SetFloat("level10oneStar",35);
			PlayerPrefs.SetFloat("level10twoStar",25);
			PlayerPrefs.SetFloat("level10threeStar",20);
			
			/* level 2 */
			PlayerPrefs.SetInt("level11locked",1);
			// Level 11 shares its twoStar and threeStar with level 1; levels 12 to 20 use whole
			// numbers.
			PlayerPrefs.SetFloat("level11oneStar",35);
			PlayerPrefs.SetFloat("level11twoStar",22.4f);
			PlayerPrefs.SetFloat("level11threeStar",13.6f);

			PlayerPrefs.SetInt("level12locked",1);
			PlayerPrefs.SetFloat("level12oneStar",40);
			PlayerPrefs.SetFloat("level12twoStar",33);
			PlayerPrefs.SetFloat("level12threeStar",25);

			PlayerPrefs.SetInt("level13locked",1);
			PlayerPrefs.SetFloat("level13oneStar",60);
			PlayerPrefs.SetFloat("level13twoStar",46);
			PlayerPrefs.SetFloat("level13threeStar",35);

			PlayerPrefs.SetInt("level14locked",1);
			PlayerPrefs.SetFloat("level14oneStar",60);
			PlayerPrefs.SetFloat("level14twoStar",46);
			PlayerPrefs.SetFloat("level14threeStar",38);

			PlayerPrefs.SetInt("level15locked",1);
			PlayerPrefs.SetFloat("level15oneStar",50);
			PlayerPrefs.SetFloat("level15twoStar",38);
			PlayerPrefs.SetFloat("level15threeStar",25);

			PlayerPrefs.SetInt("level16locked",1);
			PlayerPrefs.SetFloat("level16oneStar",60);
			PlayerPrefs.SetFloat("level16twoStar",40);
			PlayerPrefs.SetFloat("level16threeStar",20);

			PlayerPrefs.SetInt("level17locked",1);
			PlayerPrefs.SetFloat("level17oneStar",80);
			PlayerPrefs.SetFloat("level17twoStar",60);
			PlayerPrefs.SetFloat("level17threeStar",40);

			PlayerPrefs.SetInt("level18locked",1);
			PlayerPrefs.SetFloat("level18oneStar",60);
			PlayerPrefs.SetFloat("level18twoStar",50);
			PlayerPrefs.SetFloat("level18threeStar",40);

			PlayerPrefs.SetInt("level19locked",1);
			PlayerPrefs.SetFloat("level19oneStar",65);
			PlayerPrefs.SetFloat("level19twoStar",50);
			PlayerPrefs.SetFloat("level19threeStar",40);

			PlayerPrefs.SetInt("level20locked",1);
			PlayerPrefs.SetFloat("level20oneStar",35);
			PlayerPrefs.SetFloat("level20twoStar",25);
			PlayerPrefs.SetFloat("level20threeStar",20);
				
			// Writes the defaults to disk at once, before the unlock branch below may change them.
			PlayerPrefs.Save();
			Debug.Log("i save it");
			/* end level 2 */
		}
		// This is not tied to firstTime, so with unlocked set it runs on every launch, including
		// the first one, right after the defaults.
		if(unlocked == true){
			/* unlock tout */
			PlayerPrefs.SetInt("tutorialDone",1);
			PlayerPrefs.SetInt("level1locked",0);


			PlayerPrefs.SetInt("level1locked",0);
			// The thresholds are rewritten with the same values as the first-launch block, so only
			// the lock flags change. Both blocks must be edited together to keep them in step.
			PlayerPrefs.SetFloat("level1oneStar",40);
			PlayerPrefs.SetFloat("level1twoStar",22.4f);
			PlayerPrefs.SetFloat("level1threeStar",13.6f);
			
			PlayerPrefs.SetInt("level2locked",0);
			PlayerPrefs.SetFloat("level2oneStar",42.5f);
			PlayerPrefs.SetFloat("level2twoStar",23.8f);
			PlayerPrefs.SetFloat("level2threeStar",14.45f);
			
			PlayerPrefs.SetInt("level3locked",0);
			PlayerPrefs.SetFloat("level3oneStar",67.5f);
			PlayerPrefs.SetFloat("level3twoStar",37.8f);
			PlayerPrefs.SetFloat("level3threeStar",22.95f);
			
			PlayerPrefs.SetInt("level4locked",0);
			PlayerPrefs.SetFloat("level4oneStar",47.5f);
			PlayerPrefs.SetFloat("level4twoStar",26.6f);
			PlayerPrefs.SetFloat("level4threeStar",16.5f);
			
			PlayerPrefs.SetInt("level5locked",0);
			PlayerPrefs.SetFloat("level5oneStar",72.5f);
			PlayerPrefs.SetFloat("level5twoStar",40.6f);
			PlayerPrefs.SetFloat("level5threeStar",24f);
			
			PlayerPrefs.SetInt("level6locked",0);
			PlayerPrefs.SetFloat("level6oneStar",65f);
			PlayerPrefs.SetFloat("level6twoStar",36.4f);
			PlayerPrefs.SetFloat("level6threeStar",22f);
			
			PlayerPrefs.SetInt("level7locked",0);
			PlayerPrefs.SetFloat("level7oneStar",40);
			PlayerPrefs.SetFloat("level7twoStar",22.4f);
			PlayerPrefs.SetFloat("level7threeStar",13.6f);
			
			PlayerPrefs.SetInt("level8locked",0);
			PlayerPrefs.SetFloat("level8oneStar",35f);
			PlayerPrefs.SetFloat("level8twoStar",19.6f);
			PlayerPrefs.SetFloat("level8threeStar",11.5f);
			
			PlayerPrefs.SetInt("level9locked",0);
			PlayerPrefs.SetFloat("level9oneStar",40);
			PlayerPrefs.SetFloat("level9twoStar",26.4f);
			PlayerPrefs.SetFloat("level9threeStar",16.5f);
			
			PlayerPrefs.SetInt("level10locked",0);
			PlayerPrefs.SetFloat("level10oneStar",35);
			PlayerPrefs.SetFloat("level10twoStar",25);
			PlayerPrefs.SetFloat("level10threeStar",20);
			
			/* level 2 */
			PlayerPrefs.SetInt("level11locked",0);
			PlayerPrefs.SetFloat("level11oneStar",35);
			PlayerPrefs.SetFloat("level11twoStar",22.4f);
			PlayerPrefs.SetFloat("level11threeStar",13.6f);

			PlayerPrefs.SetInt("level12locked",0);
			PlayerPrefs.SetFloat("level12oneStar",40);
			PlayerPrefs.SetFloat("level12twoStar",33);
			PlayerPrefs.SetFloat("level12threeStar",25);

			PlayerPrefs.SetInt("level13locked",0);
			PlayerPrefs.SetFloat("level13oneStar",60);
			PlayerPrefs.SetFloat("level13twoStar",46);
			PlayerPrefs.SetFloat("level13threeStar",35);

			PlayerPrefs.SetInt("level14locked",0);
			PlayerPrefs.SetFloat("level14oneStar",60);
			PlayerPrefs.SetFloat("level14twoStar",46);
			PlayerPrefs.SetFloat("level14threeStar",38);

			PlayerPrefs.SetInt("level15locked",0);
			PlayerPrefs.SetFloat("level15oneStar",50);
			PlayerPrefs.SetFloat("level15twoStar",38);
			PlayerPrefs.SetFloat("level15threeStar",25);

			PlayerPrefs.SetInt("level16locked",0);
			PlayerPrefs.SetFloat("level16oneStar",60);
			PlayerPrefs.SetFloat("level16twoStar",40);
			PlayerPrefs.SetFloat("level16threeStar",20);

			PlayerPrefs.SetInt("level17locked",0);
			PlayerPrefs.SetFloat("level17oneStar",80);
			PlayerPrefs.SetFloat("level17twoStar",60);
			PlayerPrefs.SetFloat("level17threeStar",40);

			PlayerPrefs.SetInt("level18locked",0);
			PlayerPrefs.SetFloat("level18oneStar",60);
			PlayerPrefs.SetFloat("level18twoStar",50);
			PlayerPrefs.SetFloat("level18threeStar",40);

			PlayerPrefs.SetInt("level19locked",0);
			PlayerPrefs.SetFloat("level19oneStar",65);
			PlayerPrefs.SetFloat("level19twoStar",50);
			PlayerPrefs.SetFloat("level19threeStar",40);

			// No keys past level 20 are written here, so testNGUI falls back to locked (1) and
			// zero thresholds for any later level.
			PlayerPrefs.SetInt("level20locked",0);
			PlayerPrefs.SetFloat("level20oneStar",35);
			PlayerPrefs.SetFloat("level20twoStar",25);
			PlayerPrefs.SetFloat("level20threeStar",20);
			/* level2 */
		}
		// Logged on every Awake, whichever branches ran.
		Debug.Log("don't neet to create");

		// Saves again so that any unlock writes reach disk. On a first launch with unlocked false,
		// this repeats the save above.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Left empty; the component does nothing after Awake.
	/// </summary>
	void Update(){
	}
}
