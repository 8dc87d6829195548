/*
 * Pooled particle effect that rises 0.5 units each time it is enabled. It deactivates itself,
 * rather than being destroyed, once its particle system has stopped or it collides with an object
 * tagged "Anulador".
 */
using UnityEngine;

public class PoolTierra : ObjectPool {
	private ParticleSystem mispartis;
	private void Start () {
		mispartis = GetComponent<ParticleSystem>();
		
	}
	void OnEnable() {
		transform.position= new Vector3(transform.position.x,transform.position.y + 0.5f, transform.position.z);
	}
	// Update is called once per frame
	void Update () {

		if(mispartis.isStopped){
			gameObject.SetActive(false);
		}
	}
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Anulador"){
			
			gameObject.SetActive(false);	
		}
		
	}
}
