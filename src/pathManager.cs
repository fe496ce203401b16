/*
 * Drives a path tile that drops from 20 units above its start into place and later falls away, in
 * a chain where each tile waits on its parent. rePosition lifts the tile and resets its delays.
 * Update pushes a first tile down at once, while other tiles wait for their parent to move, count
 * down spawnDelay and descend. After the parent falls, the tile counts down deadDelay, jumps back
 * up and disables itself.
 */
using UnityEngine;

public class pathManager : MonoBehaviour {
	public enum type{StartPoint, first, standard, trigger, eol, falsePlatform}
	public type Type = type.standard;
	public float spawnDelay;
	private float tempSpawnDelay;
	public float deadDelay = 2f;
	private float tempDeadDelay;
	public pathManager parent;
	public LevelController level;
	public bool withOrb;
	public GameObject OrbPrefab;
	public bool willFall;
	private GameObject inGameOrb;
	private Vector3 startPos;
	private Vector3 upPosition;
	private bool isTrigger;
	private bool isFalling;
	[HideInInspector]
	public bool isSpawned;
	public bool isDead;
	public bool startToMove;
	// Use this for initialization
	void Start () {
		tempSpawnDelay = spawnDelay;
		tempDeadDelay = deadDelay;
		startPos = transform.position;
		upPosition = new Vector3(startPos.x,startPos.y+20,startPos.z);
		level = GameObject.Find("levelController").GetComponent<LevelController>();
	}

	public void rePosition(){
		enabled = true;
		isFalling = false;
		deadDelay = tempDeadDelay;
		spawnDelay = tempSpawnDelay;
		if(Type != type.StartPoint){
			transform.position = upPosition;
		}
		if(Type == type.trigger){
			isTrigger = true;
		}
		renderer.enabled = true;
		startToMove = false;
		if(withOrb){
			Vector3 pos = new Vector3(transform.position.x+0.5f,transform.position.y+1f,transform.position.z);
			inGameOrb = (GameObject)Instantiate(OrbPrefab,pos,Quaternion.Euler(-90,0,0));
			inGameOrb.transform.parent = transform;
			inGameOrb.renderer.enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A tile already at its start whose parent still stands has nothing to do. With no parent,
		// parentFalls is true, so this never returns early.
		if(isInPosition(this) && parentFalls() == false)
			return;
		if(Type == type.first){
			pushDown();
		}else{
			// A trigger parent holds its children in the air until the player touches it, because
			// that collision clears isTrigger.
			if(parent != null && parent.startToMove == true && !parent.isTrigger){
				if(spawnDelay <= 0){
					pushDown();
				}
				else{
					spawnDelay -= Time.deltaTime;
				}
			}
			if(parentFalls()){
				if(deadDelay <= 0){
					fall();
				}
				else{
					deadDelay-= Time.deltaTime;
				}
			}
		}
	}
	/// <summary>
	/// A missing parent counts as fallen, so a parentless tile that is not first starts its
	/// deadDelay countdown straight away.
	/// </summary>
	bool parentFalls(){
		if(parent != null){
			return parent.isFalling;
		}
		return true;
	}
	public bool isInPosition(pathManager obj){
		return obj.transform.position == obj.startPos;
	}
	void restartPosition(){
		if(Type != type.StartPoint){
			transform.position = new Vector3(transform.position.x,transform.position.y+20,transform.position.z);
		}
	}
	void pushDown(){
		startToMove = true;
		// Descends 50 units per second, so the 20-unit drop takes 0.4 s; the clamp below snaps the
		// tile exactly onto startPos so that isInPosition can match.
		transform.position = new Vector3(transform.position.x,transform.position.y-Time.deltaTime*50,transform.position.z);
		if(transform.position.y < startPos.y){
			transform.position = startPos;
		}
	}
	void fall(){
		isFalling = true;
		transform.position = upPosition;
		this.enabled = false;
		renderer.enabled = false;
	}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Player"){
			isTrigger = false;
			if(Type == type.eol){
				level.playerOnEOL++;
			}
			else if(Type == type.falsePlatform){
				transform.position = upPosition;
			}
		}
	}
	void OnCollisionExit(Collision col){
		if(col.gameObject.tag == "Player"){
			if(Type == type.eol){
				level.playerOnEOL--;
			}
			if(Type == type.first && willFall == true){
				fall();
			}
		}
	}

}
