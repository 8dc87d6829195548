/*
 * Spawns one copy of projectile for each touch that begins in a frame; for example, two fingers
 * landing together give two copies.
 */
using UnityEngine;

public class Reglao : MonoBehaviour {
	public GameObject projectile;
	private int RandomGift;




	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			if (Input.GetTouch(i).phase==TouchPhase.Began){
				Instantiate(projectile);
			}
		print("Tocado");
	}
	}
}
