/*
 * Waits one second, then loads asynchronously the scene named by the levelToLoad preference, or
 * mainMenu when none is stored.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	private string levelToLoad;


	
	void Start () {
		levelToLoad = PlayerPrefs.GetString("levelToLoad","mainMenu");
		StartCoroutine(StartLoader(levelToLoad));
	}
	
	IEnumerator StartLoader(string level)
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevelAsync(level);
	}
}
