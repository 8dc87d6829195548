/*
 * Pooled coin that spins around its local y axis, gets a small forward push when enabled and stops
 * moving on ground tagged "Pisable". On "Anulador" it returns to the pool. On the player it adds
 * howcoin to both Monedero counters, saves them, plays a sound, spawns the chispas entry and is
 * recycled.
 */
using UnityEngine;

public class RotaMonedas : PoolItem {
	public int rotSpeed;
	public Rigidbody miBody;
	public string chispas;
	public AudioClip moendas;
	/// <summary>
	/// Shared by all coins; each pickup adds this amount to both counters.
	/// </summary>
	public static int howcoin = 1;
	void OnEnable () {
		// Resets the state left by landing and pickup, which are a kinematic body and a disabled
		// collider, before the push.
		miBody.velocity = Vector3.zero;
		miBody.isKinematic=false;
		GetComponent<BoxCollider>().enabled =true;
		miBody.AddForce(transform.forward * .05f, ForceMode.Impulse);
	}

	void Update() {
		transform.Rotate (0,rotSpeed * Time.deltaTime,0);
	}
	public override void  OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Anulador"){
			Recycle();
			
		}
		if(other.gameObject.tag == "Pisable"){
			miBody.isKinematic = true;
			
		}
		if(other.gameObject.tag == "Player"){
			Monedero.m_cmonedas +=howcoin;
			Monedero.totalcoins += howcoin;
			AudioSource.PlayClipAtPoint(moendas,transform.position,1);
			GetComponent<BoxCollider>().enabled =false;
			// Both running totals are saved right away, under "Perras" and "Totalicas".
			PlayerPrefs.SetInt("Perras", Monedero.m_cmonedas);
			PlayerPrefs.SetInt("Totalicas", Monedero.totalcoins);
			PoolManager.Spawn(chispas, transform.position, transform.rotation) ;
			Recycle();
		}
	}



}
