/*
 * When an object tagged "Anulador" enters this trigger, that object's name is passed to
 * PoolManager.ReciclePool.
 */
using UnityEngine;

public class Redentor : MonoBehaviour {
void OnTriggerEnter(Collider another){
		if(another.gameObject.tag == "Anulador"){
		PoolManager.ReciclePool(	another.gameObject.name);
		}

	}
}
