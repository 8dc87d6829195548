/*
 * Moves the object along its local y axis at Velocidad units per second.
 */
using UnityEngine;

public class Miueve : MonoBehaviour {

	public float Velocidad;

	void Update () {
		transform.Translate (0, Time.deltaTime * Velocidad, 0);
	}
}
