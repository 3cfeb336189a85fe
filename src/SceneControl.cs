using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControl : MonoBehaviour //used for loading scenes
{
	/// <summary>
	/// Takes a build index, so it depends on the scene order in Build Settings.
	/// </summary>
	public void ChangeToScene(int changeTheScene)
	{
		SceneManager.LoadScene (changeTheScene); //loads inputed scene
	}
}
