/*
 * Spins its object steadily each frame, independent of frame rate.
 */
using UnityEngine;

public class Rotator : MonoBehaviour //rotates pickups 
{


	void Update ()
	{
		// Scaling by frame time gives 15, 30 and 45 degrees per second.
		transform.Rotate (new Vector3 (15, 30, 45) * Time.deltaTime);
	}
}
