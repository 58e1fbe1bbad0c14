using UnityEngine;

/// <summary>
/// Sets the animator's playerAniState integer. The ranges are 10 for idle, 11/21/31/41 for the
/// directions and 99 for death.
/// </summary>
public class playerAni : MonoBehaviour {

	//sets character animations
	public static Animator anim;
	//sets integers corresponding to animations (refer to excel doc)
	int state;
	bool Dead;
	bool doOnce;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		state = 10;
		Dead = false;
		doOnce = true;
	}
	
	// Update is called once per frame
	void Update () {
		//determines animation
		if ( Dead == true ) {
			// The death state is sent once. After that, no input changes the animation.
			if (doOnce == true) {
				state = 99;
				anim.SetInteger ("playerAniState", state);
				doOnce = false;
			}
		}
		else if (Input.GetButtonDown(InputDetection.SpikePits) ||
		     Input.GetButtonDown(InputDetection.Teleport) ||
		     Input.GetButtonDown(InputDetection.FirePit) ||
		     Input.GetButtonDown(InputDetection.Storm) ||
		     Input.GetButtonDown(InputDetection.Shield)
		     ){
			//if the animation changes when this button is pressed, it adds another number onto the state.
			//Example: If I just have a toggle on button press, the character will kill themselves if they press 
			//'q' twice really fast. 
			if (state%2 == 0){
				// An ability press moves the state to the next even value. For example, 21 becomes
				// 22, and 22 becomes 24, so pressing twice quickly never lands back on a movement
				// state.
				state = state + 2;
			}
			else if(state%2 == 1){
			state = state + 1;
			}
			anim.SetInteger ("playerAniState", state);
		}
		else if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxis ("Horizontal") > 0 || Input.GetAxis ("DPad_Horizontal_PS4") > 0){
			state = 21;
			anim.SetInteger ("playerAniState", state);
		}
		else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis ("Horizontal") < 0 || Input.GetAxis ("DPad_Horizontal_PS4") < 0){
			state = 41;
			anim.SetInteger ("playerAniState", state);
		}
		else if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxis ("Vertical") < 0 || Input.GetAxis ("DPad_Vertical_PS4") < 0){
			state = 31;
			anim.SetInteger ("playerAniState", state);
		}
		else if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxis ("Vertical") > 0 || Input.GetAxis ("DPad_Vertical_PS4")> 0){
			state = 11;
			anim.SetInteger ("playerAniState", state);
		}
		//comes back after button up.
		else if (Input.GetKeyUp (KeyCode.RightArrow) || Input.GetAxis ("Horizontal") > 0 || Input.GetAxis ("DPad_Horizontal_PS4") > 0||
				Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetAxis ("Horizontal") < 0 || Input.GetAxis ("DPad_Horizontal_PS4") < 0 ||
		         Input.GetKeyUp(KeyCode.UpArrow) || Input.GetAxis ("Vertical") < 0 || Input.GetAxis ("DPad_Vertical_PS4") < 0||
		         Input.GetKeyUp(KeyCode.DownArrow) || Input.GetAxis ("Vertical") > 0 || Input.GetAxis ("DPad_Vertical_PS4") > 0)
		
		{
			// A held axis has already been caught by the branches above, so in practice this runs
			// on a key release. For example, 21 becomes 20.
			state = state - 1;
			anim.SetInteger ("playerAniState", state);
		}
		//just in case nothing is being held. principal animation
		else {
			state = 10;
			anim.SetInteger ("playerAniState", state);
		}
	}
	//marks the player dead on touching a hazard
	void OnTriggerEnter2D(Collider2D other){
		// Any of these tags kills the player. Dead is never reset in this class.
		if(other.tag =="Enemy1"||other.tag =="Enemy2"|| other.tag =="Enemy3" ||
		   other.tag == "Fireball" || other.tag == "Spike Pit" || other.tag == "Fire Pit" ||
		   other.tag == "Storm" || other.tag == "Toxin" ){
			Dead = true;
		}
	}
}
