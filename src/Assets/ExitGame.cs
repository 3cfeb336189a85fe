using UnityEngine;

public class ExitGame : MonoBehaviour {

	/// <summary>
	/// Public so a UI button can call it; Application.Quit is ignored in the editor.
	/// </summary>
	public void QuitGame()	//sets up quit game function
	{
		Application.Quit();	// used to quit the game
	}
}
