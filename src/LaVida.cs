/*
 * Handles player death, revival and level completion. Touching a Creeper or Muerte trigger kills
 * the player once per life, guarded by muertoini. ComunDead saves ammo and coins, hides the model,
 * freezes the body and clears Vives, which stops CtrlJuga. In level mode the death goes to
 * GestorLandia.LvDead; otherwise Muerto saves the best distance. Revives and RvAdLv first wait one
 * second, then move the player from the death point back to the last SavePoint x over 1.5 seconds.
 * SeSigue ignores collisions between layers 13 and 15 for two seconds before restoring the
 * colliders.
 */
using UnityEngine;
using System.Collections;
using TouchControlsKit;
using AppAdvisory.Ads;
using UnityEngine.PostProcessing;
using System;
using UnityEngine.UI;
public class LaVida : MonoBehaviour {

    public DPadBase midpad;

    /// <summary>
    /// Static life flag read by CtrlJuga for shooting and movement.
    /// </summary>
    public static bool Vives ;
    /// <summary>
    /// Static trigger that any script can set; Update then runs Questeado, which clears it so it
    /// runs once per set.
    /// </summary>
    public static bool done ;
    public Rigidbody miBody;
    public string partis;
    public AudioSource elaudio;
    public AudioClip muerte ;
    public AudioClip Monedas;
    
    public SkinnedMeshRenderer suRender;
    public GestorLandia miGestor ;
    int posicion ;
    public GameObject coco;
	Vector3 cocoback;
	float saveX;
	Vector3 pjback ;
	Vector3 almorir;
	public GameObject Controles;
	public GameObject LvContr;
	LvCtrl miCtrl;
	int sulvapto ;
	int lvactunw;
	/// <summary>
	/// Both tween coroutines run for this many seconds.
	/// </summary>
	private float duration = 1.5f;
	bool dale;
	int susdisp;
	public Text failed;

	public BoxCollider fisicBox;
	public BoxCollider secBox;
	public bool muertoini;
	public string partisSpawn;

    void Awake ()
    {
		done = false;
		// Layer collision ignoring is a global physics setting, so each scene start turns
		// collision between layers 13 and 15 back on.
		Physics.IgnoreLayerCollision(13,15,false);
		Vives = true;
		miCtrl = LvContr.GetComponent<LvCtrl> ();
    }

     void Start()
    {
		muertoini = false;
		failed.text =Language.Get("FAIL");
		fisicBox.enabled = true;
		secBox.enabled= true;

		Physics.IgnoreLayerCollision(13,15,false);
        Vives = true;
        // Best distance loaded once at Start and compared against posold on death.
        posicion = PlayerPrefs.GetInt("Maricas");
		Controles.SetActive(false);
		coco.SetActive(false);
    }


	public void Vamos(){
		Controles.SetActive(true);
		midpad.ControlReset ();
		GetComponent<CtrlJuga>().ResetPos ();
	}

	void Update()
	{
		if (done == true) {
			Questeado();
		}
	}
	
	void ComunDead(){
		// Blocks movement before anything else, so input cannot move the player while death is
		// processed.
		CtrlJuga.posible = false;
		suRender.enabled = false;
		AudioSource.PlayClipAtPoint(muerte, transform.position);
		susdisp = GetComponent<CtrlJuga>().disparos;
		PlayerPrefs.SetInt("Mongoladas", susdisp);
		
		PlayerPrefs.SetInt("Totalicas", Monedero.totalcoins);
		PlayerPrefs.SetInt("Perras", Monedero.m_cmonedas);
		Vives = false;
		
		
		
		
		// A kinematic body without gravity stays where the player died until PlayerMoveTo or ReLv
		// restores physics.
		miBody.isKinematic = true;
		miBody.useGravity=false;
		ContadorDead.Achieves();
		Controles.SetActive(false);
		
	}
	
	public void Muerto () {
		coco.GetComponent<Animator>().enabled = false;
		// Stores this run's distance only if it beats the saved best. "Recorrido" receives
		// posicion, the best loaded at Start.
		if (posicion < CtrlJuga.posold){
			PlayerPrefs.SetInt("Maricas", CtrlJuga.posold);
		}
		PlayerPrefs.SetInt("Recorrido", posicion);
		ComunDead ();
		miGestor.FirstDead();
		
	}

	public void Questeado () {
		done = false;
		// A Vector2 converts to a Vector3, so this also sets z to 0.
		transform.position = new Vector2 (100,200);
		if (posicion < CtrlJuga.posold){
			PlayerPrefs.SetInt("Maricas", CtrlJuga.posold);
		}
		PlayerPrefs.SetInt("Recorrido", posicion);
		ComunDead ();
		
		
		
		

		
	}


	public void Revives(){
		dale=false;
		Physics.IgnoreLayerCollision(13,15,true);
		// The companion object is moved 5 units back in x at fixed y and z while the player is
		// tweened back.
		cocoback = new Vector3 (coco.transform.position.x - 5, 26.66f, -46.76f);
		StartCoroutine(CocoTo( cocoback, 3F));
		pjback = new Vector3 (saveX , 27.78f, -46.5f);
		// Tweens from almorir, the recorded death point, to pjback; controls and physics return
		// after about 2.5 seconds.
		StartCoroutine(PlayerMoveTo( transform.position, 3F));
		Vives = true ;
		StartCoroutine(SeSigue());
	}

	public void RvAdLv(){
		Physics.IgnoreLayerCollision(13,15,true);
		pjback = new Vector3 (saveX , 27.78f, -46.5f);
		StartCoroutine(PlayerMoveTo( transform.position, 3F));
		Vives = true ;
		StartCoroutine(SeSigue());
	}



	public void ReLv(){
		Physics.IgnoreLayerCollision(13,15,false);
		fisicBox.enabled = true;
		secBox.enabled= true;
		suRender.enabled = true;
		Vives = true ;
		miBody.isKinematic = false;
		miBody.useGravity=true;
		dale=false;
		// Resetting saveX means a later revive without a new SavePoint returns the player to x 0.
		saveX = 0;
		
	}

	IEnumerator CocoTo(Vector3 position, float time)
	{
		float startTime = Time.time;
		Vector3 start = coco.transform.position;
		Vector3 end = position;
		startTime = Time.time;
		// Linear tween; the loop ends before the fraction reaches 1, then waits four seconds and
		// turns back on the animator that Muerto disabled.
		while (Time.time - startTime < duration)
		{
			float amount = (Time.time - startTime) / duration;
			coco.transform.position = Vector3.Lerp(start, end, amount);
			yield return null;
		}
		yield return new WaitForSeconds(4);
		coco.GetComponent<Animator>().enabled = true;
	}

	IEnumerator PlayerMoveTo(Vector3 position, float time)
	{
		float startTime = Time.time;
		Vector3 start = almorir;
		Vector3 end = pjback;
		yield return new WaitForSeconds(1);
		startTime = Time.time;
		while (Time.time - startTime < duration)
		{
			float amount = (Time.time - startTime) / duration;
			transform.position = Vector3.Lerp(start, end, amount );
			yield return null;
		}

		miBody.isKinematic = false;
		miBody.useGravity=true;
		CtrlJuga.posible = true ;
		Controles.SetActive(true);
		midpad.ControlReset ();
	}

	IEnumerator SeSigue (){
		Physics.IgnoreLayerCollision(13,15,true);
		yield return new WaitForSeconds(2);
		Physics.IgnoreLayerCollision(13,15,false);
		PoolManager.Spawn (partisSpawn,transform.position, Quaternion.Euler(-90f, -180, -180));
		suRender.enabled = true;

		fisicBox.enabled = true;
		secBox.enabled= true;

		muertoini = false;
	}

	void metaEnd() {

		// dale makes the finish run once until ReLv or a revive clears it.
		if (dale == false) {
			dale = true;
			miCtrl.diEnd ();
			miGestor.LvEnd ();
			// A non-numeric "LevelGo" makes Convert.ToInt16 throw.
			lvactunw = Convert.ToInt16 (PlayerPrefs.GetString ("LevelGo"));
			Controles.SetActive (false);
			sulvapto = PlayerPrefs.GetInt ("LvApto");
			// Unlocks the next level only from the frontier: LvApto 3 on level 3 becomes 4, while
			// replaying level 2 leaves it at 3.
			if (sulvapto <= lvactunw) {
				sulvapto++;
				PlayerPrefs.SetInt ("LvApto", sulvapto);
			}
			ReLv ();
			CtrlJuga.posible = false;
		}
		
	}

	public void LvDeadTime(){
		failed.text =Language.Get("TIMEOUT");
		miGestor.LvDead();
		ComunDead();
		// Recorded after ComunDead, as the start point for a later revive tween.
		almorir = transform.position;
			
	}

    void OnTriggerEnter(Collider suelo) {
		if (suelo.gameObject.tag == "Meta") {
			metaEnd();

			ContadorDead.Achieves ();
		}
		if (suelo.gameObject.tag == "Monedas") {
			elaudio.PlayOneShot(Monedas);
			// Each coin counts one quest step for mission type 7.
			if (Slotx2.hagoQuest == true){
				if (Slotx2.TipoMision ==7  ){
					QuestEvents.CuantosQuestDone ++;
				}
			}
			
		}

		if (suelo.gameObject.tag == "Creeper" && muertoini == false) {
			// muertoini stops a second deadly trigger from killing again until SeSigue or a
			// SavePoint clears it.
			muertoini = true;
			failed.text =Language.Get("FAIL");
			PoolManager.Spawn (partis,transform.position);
			if(GestorLandia.leveando == true ){
				miGestor.LvDead();
				ComunDead();
				almorir = transform.position;
					
				
			}else {
				almorir = transform.position;
				Muerto ();
			}

			fisicBox.enabled = false;
			secBox.enabled= false;
		}	
		if (suelo.gameObject.tag == "Muerte" && muertoini == false) {
			muertoini = true;
			failed.text =Language.Get("FAIL");
			PoolManager.Spawn (partis,transform.position);
			if(GestorLandia.leveando == true ){
				miGestor.LvDead();
				ComunDead();
				almorir = transform.position;
					
				
			}else {
				almorir = transform.position;
				Muerto ();
			}

			fisicBox.enabled = false;
			secBox.enabled= false;
		}	
		
		if (suelo.gameObject.tag == "SavePoint" ) {
			// The revive x is the center of the save point's mesh bounds, so that object needs a
			// MeshRenderer.
			saveX = suelo.gameObject.GetComponent<MeshRenderer> ().bounds.center.x;
			muertoini = false;
		}
	}
	
}
