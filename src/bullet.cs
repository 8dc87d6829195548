/*
 * Projectile that adds velocity along its forward axis on every physics step. On any collision it
 * is destroyed or just deactivated, depending on destronOnCollision.
 */
using UnityEngine;
[RequireComponent (typeof(Rigidbody)) ]
public class bullet : ObjectPool {
	public bool destronOnCollision;
	public float velocity=1f;
	private void FixedUpdate () {
		// VelocityChange ignores mass, so speed rises by velocity on every physics step.
		GetComponent<Rigidbody>().AddForce(transform.forward * velocity,ForceMode.VelocityChange);
	}
	void OnCollisionEnter(){
		if(destronOnCollision){
			Destroy(gameObject);
		}
		else{gameObject.SetActive(false);}
	}
}
