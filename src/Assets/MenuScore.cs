using UnityEngine;
using UnityEngine.UI;

public class MenuScore : MonoBehaviour {


	public Text hiscore; //used to update hiscore box

	void Start()
	{
		hiscore.text = "High Score Is: " + PlayerPrefs.GetInt("hiscore");
	}
	void Update()
	{
		// GetKeyDown holds for a single frame, so all three keys must go down in that same frame.
		if(Input.GetKeyDown(KeyCode.P) && Input.GetKeyDown(KeyCode.G) && Input.GetKeyDown(KeyCode.Z)) //when p g and z are pressed together
		{
			PlayerPrefs.SetInt("hiscore", 0); //set hiscore to zero
			hiscore.text = "High Score Is: &e0";
		}
	}

}
