/*
 * Spins the object around the world y axis at rotateself degrees per second.
 */
using UnityEngine;

public class RptateBox : MonoBehaviour {
	public int rotateself;

	void Update () {
	
		transform.Rotate(0,Time.deltaTime * rotateself,0, Space.World);
	}
}
