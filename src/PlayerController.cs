using UnityEngine;
using UnityEngine.UI;


public class PlayerController : MonoBehaviour
{
	public float speed;				//used to change speed of player
	public Text countText; //used to update text box of player score
	public Text deathText; //used to update text box of game over
	public Text hiscoreText; //used to update text box of high score
	public GameObject menu; //used to activate menu while dead
	public int score; //used to keep track of score
	public int hiscore; //used to keep track of hiscore

	private Rigidbody rb;
	private bool canJump = true;
	private float up; // used to let the player jump
	private float JumpTimer; //sets up jump function
	private bool Jumping; //used so you cant spam above player to jump without limit
	private Vector3 movement; //makes it so you can move
	private bool gameover; //used to check if game is over and stop score tracking
	private bool stop; //checks if you died
	private bool jumpPressed; //space was pressed since the last physics step

	void Start ()
	{
		rb = GetComponent<Rigidbody>(); 
		score = 0; //sets players score to zero
		SetCountText ();
		deathText.text = "";
		menu.SetActive (false); //sets menu to false
		// GetInt returns 0 when nothing has been saved.
		hiscore = PlayerPrefs.GetInt("hiscore");
	}
	void OnTriggerEnter(Collider other) //if you touch the pickups it will delete them and add to ur score
	{
		if (other.gameObject.CompareTag ("Pick Up")) 
		{
			other.gameObject.SetActive (false);
			score++;
			SetCountText ();
		}
	}
	void OnCollisionEnter(Collision other) //used to check if you are on ground or not
	{
		if ((other.gameObject.tag == "Solid")) 
		{
			// Any contact with a Solid object re-arms the jump, whichever side it touches.
			canJump = true;
		}
	}
	void Update () //key presses are read every frame, as a frame may have no physics step
	{
		// Or-ed in so a press in a frame between physics steps is kept until FixedUpdate reads it.
		jumpPressed |= Input.GetKeyDown (KeyCode.Space);
	}
	void FixedUpdate () 
	{
		//Move player inputs for things like controller, but there is only keyboard
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical");
		float wallStickiness = 1f; //tries to keep player on the floor if possible

		if (Jumping) //check if you have jumpted
		{
			JumpTimer ++; //starts jump timer
			up = 5f; //makes you jump up
		}
		// Checked after the increment, so a jump pushes up 10 for one step, 5 for three, then
		// stops.
		if (JumpTimer > 3f) //once jump timer > limit then stop moving upwards and set everything back
		{
			Jumping = false;
			up = 0f;
			JumpTimer = 0f;
		}
		if (jumpPressed && canJump) //checks if you have pressed space bar and are on the ground
		{
			up = 10f; //sets jump strenth to 10
			Jumping = true;//leglaizes jump
			canJump = false;//if u are already jumpting then it will let you keep jumping which was not intended
		}
		// Cleared whether or not a jump happened, so a press in the air is not held until landing.
		jumpPressed = false;
		// Once the boost ends and until Solid is touched again, all force, sideways too, drops to
		// a tenth.
		if (!canJump && !Jumping)  //if in the air still keep some movement
		{
			wallStickiness = 0.1f;
		}
		else 
		{
			wallStickiness = 1f;
		}

		movement = new Vector3 (moveHorizontal, up, moveVertical); //sets movement vector
		rb.AddForce (movement * speed * wallStickiness);//moves player with force

		SetCountText ();
		if (rb.position.y < -10f) //if the player falls below this height the setDeath is called
		{
			SetDeathText ();
		}
	}

	void SetCountText() //displays text of score as the player moves on the tabel up top
	{
		if (!gameover)  //as soon as the game is over it will stop tracking score
		{
			// z 12.7 gives 13; the cast truncates toward zero, so any z between -1 and 1 gives 1.
			score = 1 + (int)rb.position.z; //score is equal to person position
			countText.text = "Score: " + score.ToString (); //displays score
		}
	}

	void SetDeathText() //displays text telling you you died
	{
		if (!stop) //checks if you have died already
		{
			hiscore = PlayerPrefs.GetInt ("hiscore");
			// Set first so SetCountText stops overwriting the score and the texts set below.
			gameover = true;
			menu.SetActive (true);
			if (score > hiscore) 
			{
				deathText.text = "You Died! New High Score: " + score.ToString ();
				countText.text = "HIGH SCORE!!!";
				stop = true;
				print ("hiscore");
				hiscore = score;
				NewHiScore ();
			} else 
			{
				deathText.text = "You Died! Score: " + score.ToString ();
				countText.text = "";
				print ("lowscore");
			}
		}
	}
	void NewHiScore() //checks and displays and saves new hiscore
	{
		PlayerPrefs.SetInt ("hiscore", hiscore);
		hiscoreText.text = "Hiscore:" + hiscore;
		print ("hiscore is "+ PlayerPrefs.GetInt ("hiscore"));

	}
}
