/*
 * Moves one character through a CharacterController, driven by four held keys or an
 * OnJoystick(Vector2) message, and switches its run animation through the bound playerController.
 * Start picks the arrow keys when p2 is set and W, A, S, D otherwise. setPlayer binds the
 * character and must run before Update, which reads player every frame. Update clears
 * tweakedLastFrame, so OnJoystick applies at most one move between two Updates.
 */
using UnityEngine;

public class JoystickControl : MonoBehaviour {				
	public float speed = 2f;
	public bool p2= false;
	
	private KeyCode up,down,right,left;
	private GameObject level;
	private bool moving = false;
	
	public CharacterController player;
	public playerController p;
	
	void Start () {
		if(p2){
			up = KeyCode.UpArrow;
			down = KeyCode.DownArrow;
			right = KeyCode.RightArrow;
			left = KeyCode.LeftArrow;
		}else{
			up = KeyCode.W;
			down = KeyCode.S;
			right = KeyCode.D;
			left = KeyCode.A;
		}
	}

	bool tweakedLastFrame = false;
	
	void OnJoystick (Vector2 delta) {
		if (!tweakedLastFrame) {
			Vector3 delta3 = new Vector3(delta.x, 0f, delta.y);
			player.Move( delta3 * Time.deltaTime * speed);
			// Tiny stick deflections still move the character but leave its facing unchanged,
			// since a near-zero vector gives no usable direction.
			if(delta3.sqrMagnitude > 0.0001)
			{
				player.transform.forward = delta3;
			}
			tweakedLastFrame = true;
		}
	}
	
	public void setPlayer(CharacterController pController,playerController pScript){
		player = pController;
		p = pScript;
		p.playAnim(false);
	}
	
	void startTouch(){
		p.playAnim(true);
	}
	void stopTouch(){
		p.playAnim(false);
	}
	
	void Update () {
		tweakedLastFrame = false;
		Quaternion rotation = player.transform.rotation;
		if(p != null){
			if(Input.GetKey(up)){
				player.Move(Vector3.forward*Time.deltaTime*speed);
				// A t of 4*deltaTime closes about 7% of the remaining angle per frame at 60 fps.
				player.transform.rotation = Quaternion.Slerp(rotation,Quaternion.Euler(0,0,0),4*Time.deltaTime);
				if (!moving)
				{
					moving = true;
					p.playAnim(true);
				}
			}
			if(Input.GetKey(down)){
				player.Move(Vector3.back*Time.deltaTime*speed);
				player.transform.rotation = Quaternion.Slerp(rotation,Quaternion.Euler(0,180,0),4*Time.deltaTime);
				if (!moving)
				{
					moving = true;
					p.playAnim(true);
				}
			}
			if(Input.GetKey(left)){
				player.Move(Vector3.left*Time.deltaTime*speed);
				player.transform.rotation = Quaternion.Slerp(rotation,Quaternion.Euler(0,-90,0),4*Time.deltaTime);
				if (!moving)
				{
					moving = true;
					p.playAnim(true);
				}
			}
			if(Input.GetKey(right)){
				player.Move(Vector3.right*Time.deltaTime*speed);
				player.transform.rotation = Quaternion.Slerp(rotation,Quaternion.Euler(0,90,0),4*Time.deltaTime);
				if (!moving)
				{
					moving = true;
					p.playAnim(true);
				}
			}
			// Releasing any one key stops the animation even if another is still held; that held
			// key sets moving again and restarts the animation next frame.
			if(((Input.GetKeyUp(up))||(Input.GetKeyUp(left))||(Input.GetKeyUp(right))||(Input.GetKeyUp(down)))){
				p.playAnim(false);
				moving = false;
			}
		}
	}
}
