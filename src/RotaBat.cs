/*
 * Spins the object around its local z axis at rotateself degrees per second.
 */
using UnityEngine;

public class RotaBat : MonoBehaviour {
	public int rotateself;
	
	void Update () {
	
		transform.Rotate(0,0,Time.deltaTime * rotateself);
	}
}
