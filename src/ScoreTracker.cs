using UnityEngine;
using UnityEngine.UI;

public class ScoreTracker : MonoBehaviour //same as player controller but a test version when i was editing the original to fit my needs
	{
	public Text scoreText; //used to update score
	public Text hiscoreText; //used to update hiscore


	private int score;
	private int hiscore;
	private bool gameover;
	private Rigidbody rb;
	private GameObject player;
	
	// Use this for initialization
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
		gameover = false;
		score = 0;
		hiscore = PlayerPrefs.GetInt ("hiscore");
		player = GameObject.FindGameObjectWithTag ("player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!gameover) //stops the setting of the score and some other stuff when dead
		{
			// z 12.7 gives 13; the int cast truncates toward zero.
			score = (1+(int)rb.position.z); //sets the score to the position of the player, will always be z + 1 because of how i set it up
			scoreText.text = "Score: " + score.ToString(); //displays
		}
		print ("score"+ score);
		SetHiScore ();
		// Once below -10 the score freezes at its last value.
		if (rb.position.y < -10f) { //when u r dead it should stop doing score stuff
			gameover = true;
		}
	}
	void SetHiScore() //sets hiscores and displays
	{
		// Saved as soon as the running score passes the best, so the record is written mid-run.
		if (score > hiscore) {
			hiscore = score;
			PlayerPrefs.SetInt ("hiscore", hiscore);
			hiscoreText.text = "Hiscore:" + hiscore;
			print ("hiscore"+ PlayerPrefs.GetInt ("hiscore"));
		}
	}
}
