using UnityEngine;

/// <summary>
/// Fades a sprite in, holds it, fades it out and then loads levelToLoad.
/// </summary>
public class splashScreenCustom : MonoBehaviour {

	public UISprite splashLogo;
	enum FadeStatus {Paused, FadeIn, FadeWaiting, FadeOut}
	private FadeStatus status = FadeStatus.FadeIn;
	public string levelToLoad = string.Empty;
	public float fadeSpeed = 0.3f;
	public float waitTime = 0.5f;
    /// <summary>
    /// Set when the fade-in ends, so the wait lasts waitTime from then.
    /// </summary>
    private float timeFadingInFinished;
	public bool startAutomatically = true;
	private bool loadingNextLevel;
	
	void Start() {
		// Looks up an object named "Sprite", which replaces any splashLogo assigned in the
		// inspector.
		splashLogo = GameObject.Find("Sprite").GetComponent<UISprite>();
		splashLogo.alpha = 0f;
		if (startAutomatically) {
			status = FadeStatus.FadeIn;
		} else {
			status = FadeStatus.Paused;
		}
		// A build with one scene or an empty name cannot load a next level, so this only warns.
		if (Application.levelCount <= 1 || levelToLoad == string.Empty) {
			Debug.LogWarning("Invalid levelToLoad value.");
		}
	}
	public void StartSplash() {
		status = FadeStatus.FadeIn;
	}
	void Update() {
		switch(status) {
			case FadeStatus.FadeIn:
				// At a fadeSpeed of 0.3 per second, fading from 0 to 1 takes about 3.3 seconds.
				splashLogo.alpha += fadeSpeed * Time.deltaTime;
				if (splashLogo.alpha >= 1.0f) {
					timeFadingInFinished = Time.time;
					status = FadeStatus.FadeWaiting;
				}
				break;
			
			case FadeStatus.FadeWaiting:
				if (Time.time >= (timeFadingInFinished + waitTime))
				{
                    Debug.Log(Time.time);
					status = FadeStatus.FadeOut;
				}
				break;
			
			case FadeStatus.FadeOut:
				splashLogo.alpha -= fadeSpeed * Time.deltaTime;
				if (splashLogo.alpha <= 0 && !loadingNextLevel) {
					// This stays in the FadeOut state until the scene changes, so the load is
					// called once only.
					loadingNextLevel = true;
					Application.LoadLevel(levelToLoad);
				}
				break;
		}
	}
}
