/*
 * While visible, spawns one decoration per frame from tipo2 to tipo5 or leaves a one-unit gap,
 * moving the transform right by one unit after each placement at a fixed height.
 */
using UnityEngine;

public class GestorDecosB : MonoBehaviour {

	private int AlturaR; 
	private bool construyo;
	public string tipo1;
	public string tipo2;
	public string tipo3;
	public string tipo4;
	public string tipo5;

	private int ZonaPop;
	/// <summary>
	/// True after a decoration is placed; a gap clears it.
	/// </summary>
	private bool HagoHueco;
	public bool soyb;

	// Use this for initialization
	void Awake () {
		HagoHueco = false;
		
	}
	void OnBecameVisible()
	{
		construyo = true;        
	}
	
	// Update is called once per frame
	void Update () {
		
		if (construyo) {
			
			LanzaBarriles();
		}
	}	
	
	void OnBecameInvisible()
	{
		construyo = false;
	}
	
	
	private  void  LanzaBarriles()
	{
		// Random.Range with ints excludes the maximum, so AlturaR is always 26, or 25 when soyb is
		// set.
		AlturaR = Random.Range(26,27);
		if(soyb){AlturaR--;}
		transform.position = new Vector3(transform.position.x, AlturaR , transform.position.z);
		
		// Picks 0 to 3 place tipo2 through tipo5 in order; pick 4 leaves an empty slot only if the
		// last step placed something, so two gaps never come in a row and a blocked gap just
		// retries next frame.
		ZonaPop = Random.Range(0, 5);
		
		if (ZonaPop == 0) { 
			PoolManager.Spawn(tipo2, transform.position, transform.rotation);
			transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
			HagoHueco = true;
		} else if (ZonaPop == 1) { 
			PoolManager.Spawn(tipo3, transform.position, transform.rotation);
			transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
			HagoHueco = true;
		}  else if (ZonaPop == 2) {  
			PoolManager.Spawn(tipo4, transform.position, transform.rotation);
			transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
			HagoHueco = true;
		}  else if (ZonaPop == 3) { 
			PoolManager.Spawn(tipo5, transform.position, transform.rotation);
			
			transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
			HagoHueco = true;
		} else if (ZonaPop == 4) { 
			if (HagoHueco) {  
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = false;}

		} else { 
			PoolManager.Spawn(tipo2, transform.position, transform.rotation);
			transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
			HagoHueco = true;
		}
		
	}
	
	
}
