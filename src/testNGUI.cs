/*
 * Shows one level-select entry from the PlayerPrefs keys stored under its GameObject name. Awake
 * reads the lock flag, the thresholds and the score, enables the button and empty stars only when
 * the level is unlocked, and fills one to three stars from the score. The first Update repeats the
 * same display pass once, guarded by initialized. LoadLevel stores the name under levelToLoad and
 * switches to the loading scene.
 */
using UnityEngine;

public class testNGUI : MonoBehaviour {
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;

	public UISprite emptystar1;
	public UISprite emptystar2;
	public UISprite emptystar3;
	public UIButton thebutton;
    float Levelscore;
	float oneStar;
	float twoStar;
	float threeStar;
	int locked;
	
	delegate void InputHandler();
	
    InputHandler currentHandler;

    
	bool canBeOpened;
	bool initialized;
	
	void Awake(){
		currentHandler = MouseInputHandler;
		
		
		// Missing keys give a score of 100, thresholds of 0 and locked 1, so an unplayed level
		// shows no filled stars.
		Levelscore = PlayerPrefs.GetFloat(name+"score",100);
		oneStar = PlayerPrefs.GetFloat(name+"oneStar",0);
		twoStar = PlayerPrefs.GetFloat(name+"twoStar",0);
		threeStar = PlayerPrefs.GetFloat(name+"threeStar",0);
		locked = PlayerPrefs.GetInt(name+"locked",1);
		if(locked == 1){
			thebutton.isEnabled = false;
			emptystar1.enabled = false;
			emptystar2.enabled = false;
			emptystar3.enabled = false;
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
		}
		else{
			
			thebutton.isEnabled = true;
			emptystar1.enabled = true;
			emptystar2.enabled = true;
			emptystar3.enabled = true;
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
		}
		
		// Lower scores earn more stars: with level 1's thresholds of 40, 22.4 and 13.6, a score of
		// 30 lights one star, 20 lights two and 10 lights three. This block runs after the lock
		// block whatever the lock state, so it sets the filled stars last.
		if(Levelscore > oneStar){
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
		}
		else{
			if(Levelscore <= oneStar && Levelscore > twoStar){
				star1.enabled = true;
				star2.enabled = false;
				star3.enabled = false;
			}
			else
				if(Levelscore <= twoStar && Levelscore > threeStar){
					star1.enabled = true;
					star2.enabled = true;
					star3.enabled = false;
				}
			else
			if(Levelscore <= threeStar){
				star1.enabled = true;
				star2.enabled = true;
				star3.enabled = true;			
			}
		}
		
	}
	
	void Start(){
		
	}
	void Update(){
		// The delegate points at MouseInputHandler, whose body is empty, so this call has no
		// effect.
		currentHandler();
		if(initialized == false){
			
			if(locked == 1){
				thebutton.isEnabled = false;
				emptystar1.enabled = false;
				emptystar2.enabled = false;
				emptystar3.enabled = false;
				star1.enabled = false;
				star2.enabled = false;
				star3.enabled = false;
			}
			else{
				
				thebutton.isEnabled = true;
				emptystar1.enabled = true;
				emptystar2.enabled = true;
				emptystar3.enabled = true;
				star1.enabled = false;
				star2.enabled = false;
				star3.enabled = false;
			}
			
			if(Levelscore > oneStar){
				star1.enabled = false;
				star2.enabled = false;
				star3.enabled = false;
			}
			else{
				if(Levelscore <= oneStar && Levelscore > twoStar){
					star1.enabled = true;
					star2.enabled = false;
					star3.enabled = false;
				}
				else
					if(Levelscore <= twoStar && Levelscore > threeStar){
						star1.enabled = true;
						star2.enabled = true;
						star3.enabled = false;
					}
					else
						if(Levelscore <= threeStar){
						star1.enabled = true;
						star2.enabled = true;
						star3.enabled = true;			
					}
			}
			initialized = true;
		}
	}
	public void LoadLevel(){
		openLevel(name);
	}
	void openLevel(string _name){
		
		// Stores the name on disk before the scene switch, since this object goes away with the
		// current scene.
		PlayerPrefs.SetString("levelToLoad",_name);
		PlayerPrefs.Save();
		Application.LoadLevel("loading");
	}
	void TouchInputHandler()
	{
	}
	
	void MouseInputHandler()
	{
	}
	
}
