/*
 * Picks a random offset pair in the range 0–100 at start and applies it to both _MainTex and
 * _Detail of the first material.
 */
using System;
using UnityEngine;

public class texture_Randomizer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float offsetx = UnityEngine.Random.Range(0f,100f);
		float offsety = UnityEngine.Random.Range(0f,100f);
		if(renderer.enabled){
			renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(offsetx,offsety));
			renderer.materials[0].SetTextureOffset("_Detail", new Vector2(offsetx,offsety));
		}
		
	}
}
