/*
 * Tiling background piece. While a camera sees it, each frame it spawns the pool entry named by
 * fondo at its current spot and then moves right by its own sprite width, until it leaves view.
 */
using UnityEngine;

public class ReplicaFondo : PoolItem {
	private float siguimue;
	public string fondo;
	private bool construyo;

	private void Awake () {
		siguimue= GetComponent<SpriteRenderer>().bounds.size.x ;
		
	}

	void OnEnable () {
		// Width is read again on every enable, so a reused pooled instance steps by its current
		// sprite width.
		siguimue= GetComponent<SpriteRenderer>().bounds.size.x ;
	
	}


	void  OnBecameVisible() {
		construyo=true;
		SiguientePiso();
	}

	void SiguientePiso () {
		
		if(construyo){
			PoolManager.Spawn(fondo, transform.position, transform.rotation) ;
			// Example: with a sprite 4 units wide at x 10, a copy is spawned at 10 and this piece
			// moves to 14.
			transform.position = new Vector3(transform.position.x + siguimue, transform.position.y, transform.position.z);

		}
	


	}
	void  OnBecameInvisible() {
		construyo=false;


	}
	void Update () {
		
		if(construyo){
			SiguientePiso();


		}
		



		
	}
}
