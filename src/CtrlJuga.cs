/*
 * Drives the player character, one frame at a time. Update reads the touch buttons: it fires
 * pooled shots while ammo remains and sets the jump velocity up to a per-skin jump count. It also
 * raises the farthest x reached into the static posold and maps it to the tier in QueGuei.
 * FixedUpdate reads the D-pad, moves and faces the body, and switches between walk and pose audio
 * and animation. While airborne it probes for layer-8 ground to restore the jumps. GestorPiel
 * calls Asigna during Awake, and Start then uses the animator index that call stored. LaVida reads
 * Vives and toggles posible to freeze and restore control.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;
using AppAdvisory.Ads;


public class CtrlJuga : MonoBehaviour
	
{
	public State state;	
	const string LEADERBOARD_NAME = "BestGlobal";
	/// <summary>
	/// Distance tier derived from posold in Update and readable by any script through the static.
	/// </summary>
	public static int QueGuei ;

	public float EnX = 2F;
	public float PwSalto = 2F;

	public AudioClip Pisadas;
	public AudioClip Salto;
	public AudioClip CuboRoto;
	public AudioSource miAudio;
	public int gravy = -2;


	ParticleEmitter misPartis;
	
	public float EnY ;

	/// <summary>
	/// Jumps left before landing; jumping decrements it, and IsGround refills it from Saltos on a
	/// layer-8 hit.
	/// </summary>
	int SaltosQuedan;
	
	public Animator miAnim;
	
	public Rigidbody miBody;
	
	int siAndo = Animator.StringToHash ("Ando");
	int siPoso = Animator.StringToHash ("Poso");
	int siJump = Animator.StringToHash ("Jump");
	int siPego = Animator.StringToHash ("Pego");
	/// <summary>
	/// Static and cleared on every jump; while it is false, FixedUpdate keeps calling IsGround
	/// until ground is hit.
	/// </summary>
	public static bool pisuelo ;
	
	bool derecha ;
	
	bool camino ;
	
	bool saltando ;
	

	
	public Rigidbody cubitos;

	public int disparos ;

	public bool isControllable = true;

	public Transform Mano ;

	public GameObject lolas; // Reference of CountText GameObject
	Text LolasText; // Reference of Text component to display the distance
	int lolasactual ;
	/// <summary>
	/// Farthest whole x reached this run; it is static so LaVida can compare it with the saved
	/// best.
	/// </summary>
	public static int  posold ;
	
	public Vector2 mivelocity ;
		
	public LayerMask Layers;

	public RuntimeAnimatorController[] mamyanim;

		
	int Saltos;

	int myanim;

	public string prefabName;
	GameObject planet;
	GameObject mitiro;

	public int velosho;

	GameObject bulletPrefab;

	GameObject  mistiros;

	public Text show1;
	public Text show2;

	/// <summary>
	/// Static movement gate: LaVida clears it on death or level end and sets it again after a
	/// revive.
	/// </summary>
	public static bool posible ;

	void Awake ()
	{
		
		posible = true;
		misPartis = GetComponentInChildren <ParticleEmitter>();
		posold=0;
		miBody.isKinematic = false;
		miBody.useGravity = true;
		// Saltos below 1 is raised to 1, so the player starts with at least one jump.
		SaltosQuedan = Saltos;
		if(Saltos <1){
			 Saltos =1;
			SaltosQuedan = Saltos;
				
		}
		
		
		

	}
	
	
	public void Asigna(string Tiro, int csaltos , int wanimas){

		// Shots are loaded by name from the Resources folder Disparos; the `as` cast yields null
		// if no GameObject is found.
		mistiros = Resources.Load("Disparos/"+Tiro) as GameObject;
		Saltos = csaltos;
		SaltosQuedan = Saltos;
		myanim = wanimas;
	}	

	void Start () {

		state = State.Pose;

		// Ammo carried over from the last death, which LaVida.ComunDead saves; GetInt gives 0 if
		// it was never saved.
		disparos = PlayerPrefs.GetInt("Mongoladas");
		
		QueGuei = 1;
		LolasText = lolas.GetComponent<Text>();
		LolasText.text = posold.ToString();
		
		// myanim must be a valid index into mamyanim; it comes from Asigna, otherwise it defaults
		// to 0.
		miAnim.runtimeAnimatorController = mamyanim[myanim];
		show1.text = disparos.ToString();
		show2.text = disparos.ToString();
	}

	void CuboRotoSound(){
		AudioSource.PlayClipAtPoint(CuboRoto, transform.position);
	}
	
	public void AndoDe () {
		// When movement is disabled, a right input falls back to the pose state.
		if (posible){
			state = State.Ando;
			derecha = true;
			camino =true;
		} else {
			Poso();
		}
	}
	
	public void AndoIz () {
		


		state = State.Ando;
		derecha = false;
		camino =true;
	}
	
	public void Poso () {
		state = State.Pose;

		miAnim.SetBool("Ando", false);
		camino =false;
	}
	public void NoJumpo () {
		saltando = false;
	}
	
	public void Pego () {
		state = State.Pego;
	}
	void StopMamon () {
		miAnim.SetBool("Pego", false);
	}

	
	void Update() {

		
		if(LolasText == null){

			// Looks up the distance label again by object name if the cached reference was lost.
			LolasText = GameObject.Find("Lolas").GetComponent<Text>();
		}

		show1.text = disparos.ToString();
		show2.text = disparos.ToString();

		//Pego
		 

		if (InputManager.GetButtonDown("shootButton") && LaVida.Vives && disparos >0){
			// A shot needs a fresh press, a living player and ammo. Each costs one round, spawns
			// at Mano and is pushed along the facing direction with velosho force.
			disparos --;

			miAnim.SetBool("Pego", true);
			GameObject quemamono = PoolManager.Spawn (mistiros, Mano.position).gameObject;
			quemamono.GetComponent<Rigidbody>().AddForce(this.transform.forward * velosho);

			// A reused shot keeps the PoolItem added when it was first spawned.
			if (quemamono.GetComponent<PoolItem>() == null)
				quemamono.AddComponent <PoolItem>();
		}
		//Jumpo	
		if (InputManager.GetButtonDown("jumpButton") && SaltosQuedan >0)
		{
			// Jump animation plays at triple speed until IsGround resets it to 1.
			miAnim.speed = 3;
			miAnim.SetBool("Jump", true);

			state = State.Jumpo;
			miAudio.Stop();
				
			// Keeps the x velocity and replaces y with PwSalto; converting Vector2 to Vector3 sets
			// z velocity to 0.
			miBody.velocity = new Vector2(miBody.velocity.x, PwSalto);
			AudioSource.PlayClipAtPoint(Salto, transform.position,1);
			// With Saltos 2 the player can jump twice before landing; at 0 further presses are
			// ignored.
			SaltosQuedan--;
			state = State.Jumpo;
			saltando = true;
			pisuelo =false;
		}

		if(posold  <  transform.position.x ){
			// posold only grows: x 12.2 sets it to 13, and the next update waits until x passes
			// 13. Each new value counts one quest step for mission types 1 and 6.
			posold = Mathf.CeilToInt(transform.position.x);
			LolasText.text = posold.ToString();
			if (Slotx2.hagoQuest == true){
				if (Slotx2.TipoMision ==1 || Slotx2.TipoMision ==6  ){
					QuestEvents.CuantosQuestDone ++;
				}
			}
			
		}

		
		// Tier from distance: under 15 gives 1, 15–54 gives 2, 55–89 gives 4, 90–174 gives 6, and
		// 200 and above gives 10.
		if (posold  < 15) {
			QueGuei =1;
		}
		if (posold  >=15 && posold  <55) {
			QueGuei =2;
		}
		if (posold  >=55 && posold  <90) {
			QueGuei =4;
		}
		if (posold  >=90 && posold  <175) {
			QueGuei =6;
		}
		if (posold  >=200 ) {
			QueGuei =10;
		}
		
	}

	/// <summary>
	/// Returns the character to an idle, controllable pose; LaVida.Vamos calls it when play starts.
	/// </summary>
	public void ResetPos(){

		miAnim.SetBool("Ando", false);
		miAnim.SetBool("Poso", true);
		camino =false;
		posible = true;
		state = State.Pose;
		miAnim.SetBool("Ando", false);
		camino =false;
	}

	void FixedUpdate () {
		float xMove =  InputManager.GetAxis("DPad", "Horizontal");

		// A dead player loses movement, so the else branch forces the pose state every step.
		if(LaVida.Vives == false){
			posible = false;
		}
		
		//Ando y Poso
		if(posible){
			// Only exact values act: 1 walks right, -1 walks left, 0 poses. A value such as 0.5
			// matches none, so the previous state carries on.
			xMove = Mathf.Clamp (xMove, -1, 1);
		
		if (xMove == 1) {
			AndoDe();
		}
		
		if (xMove == -1) {
			AndoIz();
		}
		
		if (xMove == 0) {
			Poso();
		}

		}else {

			xMove =0;
			Poso();

		}
		//Ando y Poso

		if (camino && derecha) {

			
			miAnim.SetBool("Poso", false);
			// Facing is flipped along ±x, then the body moves along its local forward.
			transform.forward = new Vector3 ( 1 * EnX ,0 , 0);
			transform.Translate(Vector3.forward * Time.deltaTime * EnX);
		}
		if (camino && !derecha) {
			miAnim.SetBool("Poso", false);
			transform.forward = new Vector3 ( -1 *EnX ,0 , 0);
			// -Vector3.back equals Vector3.forward, so this also moves along local forward, which
			// now points left.
			transform.Translate(-Vector3.back * Time.deltaTime * EnX);
		}
		
		switch (state)
		{
				
			case State.Ando:
				miAnim.speed = 1;
			miAnim.SetBool("Ando", true);

			

			// Starts the looping footstep clip only once, and raises dust emission to 20 while
			// walking; posing drops it to 0.5.
			if (!miAudio.isPlaying)
			{
				miAudio.clip = Pisadas;
				miAudio.Play();
				miAudio.loop = true;

				misPartis.maxEmission =20;
			}
			break;

			case State.Pose:
			xMove = 0;
			state = State.Pose;
			miAudio.Stop();
			miAnim.SetBool("Poso", true);
			misPartis.maxEmission =0.5f;
			break;
			
			default:
			
			break;
		}



		if(pisuelo == false)
		{
			IsGround();
		}
	}
	
	void IsGround()
	{
		
		Vector3 velo = miBody.velocity;
		// Probes only during a jump once upward speed falls below 0.8. It casts a 0.3-unit ray
		// straight down, filtered by Layers.
		if (velo.y < 0.8 && saltando  == true)
		{
			
			Ray ray = new Ray(transform.position, -1 * Vector3.up);
			
			float distance = .3f;
			
			RaycastHit  hit;
			
			



			if (Physics.Raycast(ray,out hit, distance, Layers))
			{
				

				

				Debug.DrawRay(ray.origin, ray.direction * distance, Color.red);
				
				int layer = hit.transform.gameObject.layer; 
				switch (layer) {
					
				// Only layer 8 counts as landing: it refills jumps, ends the jump animation and
				// resumes walking if movement is held.
				case (8) :
					
					miAnim.speed = 1;
					pisuelo = true;
					SaltosQuedan = Saltos;
					saltando = false;
						miAnim.SetBool("Jump", false);
					if(camino){
						state = State.Ando;
					}
					break;
					
			}
			} else { pisuelo =false; }
			
		}


	}
	
	void OnTriggerEnter(Collider suelo) {
		// A pickup tagged Mongoladas plays the break sound and adds 10 shots.
		if (suelo.gameObject.tag =="Mongoladas") {
			miAudio.PlayOneShot(CuboRoto);
			disparos+=10;
		}
		
	}
}
