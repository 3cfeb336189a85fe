using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject player;		//Public variable to store a reference to the player game object


	private Vector3 offset;			//Private variable to store the offset distance between the player and camera

	// Use this for initialization
	void Start () 
	{
		// Taken once, so the camera keeps whatever distance it had from the player when the scene
		// starts.
		offset = transform.position - player.transform.position;	//Calculate the camera's offset from the player.
	}

	// LateUpdate is called after Update each frame
	void LateUpdate () 
	{
		//Set the position of the camera's transform to be the same as the player's, but offset by the calculated offset distance.
		transform.position = player.transform.position + offset;	//always apply the offset
	}
}
