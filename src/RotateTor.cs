/*
 * Spins the object around the world z axis at rotateself degrees per second.
 */
using UnityEngine;

public class RotateTor : MonoBehaviour {
	public int rotateself;

	void Update () {
	
		transform.Rotate(0,0,Time.deltaTime * rotateself, Space.World);
	}
}
