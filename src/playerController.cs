/*
 * Moves the player through a CharacterController. Update flags death below y = -2 and applies
 * gravity while airborne. pushBack moves the player backward and clamps z to [-60, -44], and
 * restart returns it to the pose recorded in Awake. togglePause switches the controller and the
 * Animator on or off together.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class playerController : MonoBehaviour {
    
    public Animator anim;
    public float inAirMultiplier = 0.25f;
    public float runSpeed = 3.0f;
    
    Rigidbody character;
    Vector3 velocity;
    [HideInInspector]
    public bool isDead = false;
    public bool isTouching = false;
    public bool isOnEOL = false;
    public bool isMoving = false;

    CharacterController characterController;
    float gravity;
    Vector3 totalMove;
    
    Vector3 startPoint;
    Quaternion startRot;

    void Awake()
    {
        characterController = GetComponent<CharacterController>();
        // Stored as a positive magnitude, so default gravity (0, -9.81, 0) gives 9.81; Update
        // turns it back into a downward move.
        gravity = -Physics.gravity.y;
        totalMove = Vector3.zero;
        // Replaces any Animator assigned in the Inspector with the one on this object.
        anim = GetComponent<Animator>();
		startPoint = transform.position;
		startRot = transform.rotation;
    }

    public void Start()
    {
    }
    
    public void OnEndGame()
    {
        // Disable the controller to freeze movement
        this.enabled = false;
    }
    
    public void togglePause(){
    	characterController.enabled = !characterController.enabled;
    	anim.enabled = !anim.enabled;
    }
    
    public void restart(){
		// Detaches from any parent first so the player no longer moves with that parent after the
		// reset.
		this.transform.parent = null;
		transform.position = startPoint;
		transform.rotation = startRot;
		isDead = false;
		playAnim(false);
	}
	
	public void playAnim(bool move){
		anim.SetBool("isMoving", move);
	}

    public void Update()
    {
		isTouching = false;
        // Check if he falls below the Player's death zone
        if (transform.position.y < -2.0f)
        {
            isDead = true;
        }
        
        if (!characterController.isGrounded)
        {
            totalMove = Vector3.zero;
            // The fall speed is constant rather than accelerating: at 9.81 and a 0.02 s frame the
            // player drops about 0.196 units per frame.
            totalMove.y = (Vector3.down * gravity).y;
            characterController.Move(totalMove * Time.deltaTime);
            
        }
    }
    
    public void pushBack(float speed){
		characterController.Move(Vector3.back * Time.deltaTime * speed);
		// Clamping after the move keeps z within [-60, -44]; for example, z = -62 becomes -60.
		transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, -60, -44));
	}
}
