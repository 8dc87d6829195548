/*
 * Lays out a level strip one segment per frame while the object is on screen, moving its own
 * transform right after each spawn so the next piece lands after the last. Update widens the
 * random choice of segment kind as more steps are placed. LanzaZonaOne turns that choice into
 * PoolManager.Spawn calls, keeping counters that cap runs of ZonaPast and ZonaCany and decide
 * where gaps and special pieces may go. ColocaCosas adds a Moneda or CubSorpre above some ZonaPast
 * segments.
 */
using UnityEngine;

public class GestorCubos : MonoBehaviour {

	private bool construyo;
	public string ZonaPast;
	public string ZonaZigZ;
	public string ZonaScal;
	public string ZonaCany;
	public string ZonaVaci;
	public string ZonaAsce;
	public string milava;
	private Vector3 lavapos;
	public string Moneda;
	public string CubSorpre;
	public string Creep;

	private int ZonaPop;
	/// <summary>
	/// True after a piece that a ZonaVaci, ZonaZigZ or ZonaAsce may follow; a ZonaScal run needs it
	/// false.
	/// </summary>
	private bool HagoHueco;
	/// <summary>
	/// Length of the current ZonaPast run; once it reaches 4, the 0-1 case places ZonaVaci and
	/// resets it.
	/// </summary>
	private int  pastospu;
	private int masCanyon;
	private int puestos;

	private int RandomRepop;
	private int RandoMol;

	private bool UsadoPop;
	private bool usadoeleva;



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

	 if (construyo) 
		{
			// Random.Range with ints excludes its maximum, so steps 1 to 9 pick 0-2, later steps
			// pick 0-4 and then 0-6, and from step 30 on the pick is 0-7, so case 7 is possible
			// only then; for example, puestos 15 gives one of 0 to 4.
			puestos++;
			if (puestos < 10)
			{ZonaPop = Random.Range(0, 3);
			LanzaZonaOne();}
			if (puestos >= 10 && puestos < 20)
			{ZonaPop = Random.Range(0, 5);
				LanzaZonaOne();}
			if (puestos >= 20 && puestos < 30)
			{ZonaPop = Random.Range(0, 7);
				LanzaZonaOne();}
			  if (puestos >= 30)
			{ZonaPop = Random.Range(0, 8);
				LanzaZonaOne();}
			
		}
}	
	
	void OnBecameInvisible()
	{
		construyo = false;
	}


	private void LanzaZonaOne()
	{
		// Every call places milava at the current x with y -1 and z 0, before any shift.
		lavapos = transform.position;
		lavapos.y = -1f;
		lavapos.z = 0f;
		PoolManager.Spawn(milava,lavapos,Quaternion.Euler(0f,0f,0f));
		
		
		if (ZonaPop < 2)
		{
			if (pastospu < 4)
			{
				RandomRepop = Random.Range(0, 3);
				// Called before the transform advances, so its offsets are measured from this
				// ZonaPast's spot.
				ColocaCosas(RandomRepop);
				usadoeleva = false;
				UsadoPop = false;
				PoolManager.Spawn(ZonaPast, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				masCanyon = 0;
				pastospu++;
			}
			else
			{
				PoolManager.Spawn(ZonaVaci, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = false;
				masCanyon = 0;
				pastospu = 0;

			}

			
		}
		if (ZonaPop == 2)
		{
			
			if (HagoHueco)   
			{PoolManager.Spawn(ZonaVaci, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = false;
				masCanyon = 0;
				pastospu = 0;
			} 
			else
			{PoolManager.Spawn(ZonaPast, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				pastospu++;
				masCanyon = 0;}
			
		}
		if (ZonaPop == 3)
		{

			if (HagoHueco == true)
			{
				// ZonaZigZ sits half a unit further and unrotated, and the two shifts advance x by
				// 2 in total.
				transform.position = new Vector3(transform.position.x +.5f, transform.position.y, transform.position.z);
				
				PoolManager.Spawn(ZonaZigZ, transform.position, Quaternion.Euler(0f, 0f, 0f));
				transform.position = new Vector3(transform.position.x + 1.5f, transform.position.y, transform.position.z);
				HagoHueco = false;
				masCanyon = 0;
				pastospu = 0;

			} else
			{
				PoolManager.Spawn(ZonaPast, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				pastospu++;
				masCanyon = 0;
			}
				
		}
		if (ZonaPop == 4)
			
		{
			// After a ZonaAsce, usadoeleva stays true until a branch that resets it runs, so case
			// 4 cannot place two in a row; the ZonaAsce itself follows a skipped unit and is
			// turned 180 degrees.
			if (!usadoeleva && HagoHueco)
			{
				usadoeleva = true;
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				PoolManager.Spawn(ZonaAsce, transform.position, Quaternion.Euler(0f, 180f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				pastospu = 0;
				masCanyon = 0;

			}
			else
			{ PoolManager.Spawn(ZonaPast, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				pastospu++;
				masCanyon = 0;
				usadoeleva = false;
			}
		}
		
		if(ZonaPop == 5 || ZonaPop == 6)
		{
			// A ZonaScal run of Random.Range(1, CtrlJuga.QueGuei) pieces, upper bound excluded,
			// needs both flags false; otherwise a ZonaPast is placed instead.
			if(!usadoeleva && !HagoHueco)
				{ for (int cuantos = Random.Range(1, CtrlJuga.QueGuei), i = 0; i < cuantos; i++) 
					{	PoolManager.Spawn(ZonaScal, transform.position, Quaternion.Euler(0f, 90f, 0f));
						transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
						HagoHueco = false;
						masCanyon = 0;
						pastospu = 0;
					}
				} else
				{ PoolManager.Spawn(ZonaPast, transform.position, Quaternion.Euler(0f, 90f, 0f));
					transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
					HagoHueco = true;
					pastospu++;
					masCanyon = 0;
					usadoeleva = false;
				}
		}
		
		
		
		// With masCanyon at 4 or more, this frame places only milava and leaves the transform in
		// place; the limit is checked before the loop, so one run can carry it past 4.
		if (ZonaPop == 7 && masCanyon < 4)
		{ 
			for (int cuantos = Random.Range(1, CtrlJuga.QueGuei), i = 0; i < cuantos; i++) 
			{
				PoolManager.Spawn(ZonaCany, transform.position, Quaternion.Euler(0f, 90f, 0f));
				transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
				HagoHueco = true;
				masCanyon++;
				pastospu = 0;
			}
		}
		
	}

	 /// <summary>
	 /// QueCosa 0 or 1 spawns Moneda two units behind and five above the current position, and 2
	 /// spawns CubSorpre at the current x and height 28.2, so with RandomRepop from Range(0, 3) a
	 /// Moneda is twice as likely.
	 /// </summary>
	 private void ColocaCosas(int QueCosa)
	 {
	 
		  if(!UsadoPop)
		  {
			  UsadoPop = true;
			  switch(QueCosa)
			  {
				  case 0:
					  Vector3 cambiachache0 = transform.position;
					  cambiachache0.x = transform.position.x-2f;
					  cambiachache0.y += 5f;
					  PoolManager.Spawn(Moneda,cambiachache0,transform.rotation);
				  break;
				case 1:
					Vector3 cambiachache1 = transform.position;
				  cambiachache1.x = transform.position.x-2f;
				  cambiachache1.y += 5f;
					PoolManager.Spawn(Moneda,cambiachache1,transform.rotation);
				  break;
				case 2:
					Vector3 cambiachache2 = transform.position;
				  cambiachache2.x = transform.position.x;
					cambiachache2.y = 28.2f;
					PoolManager.Spawn(CubSorpre,cambiachache2,transform.rotation);
				  break;  
			  }
			   
		  }
	 
	 }


}
