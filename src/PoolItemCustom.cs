/*
 * Recycles this pooled object when it touches a collider tagged with its name, or touches the
 * Player while GestorLandia.leveando is set.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class PoolItemCustom : PoolItem
{
	private PoolItem child;
	public string name;

	public override void Recycle ()
	{
		// Any held child is re-parented before the base recycle runs.
		if(child != null)
			child.ReParent();
		base.Recycle ();
	}
	
	void OnTriggerEnter(Collider another){
		if (another.gameObject.tag == name) {
			Recycle ();
		} 

		if (another.gameObject.tag == "Player" && GestorLandia.leveando) {
			Recycle ();
		} 
	}
}
