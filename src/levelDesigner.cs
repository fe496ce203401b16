using UnityEngine;
using System.Collections.Generic;

public class lineInfo{
	public float speed;
	/// <summary>
	/// Each line always holds exactly seven element slots.
	/// </summary>
	public element[] elementLine = new element[7];
}

public class levelDesigner : MonoBehaviour {
	/// <summary>
	/// Empty on start; nothing in this class fills or reads it.
	/// </summary>
	public List<lineInfo> level = new List<lineInfo>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
