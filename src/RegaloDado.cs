/*
 * Gift that is pushed forward when enabled and falls until it reaches y 27, where it is pinned and
 * its box collider is switched on. When the player touches it, it sets the PlayerPrefs key named
 * by MiRegaloEs to 1, moves the "Unlock" panel, spawns Explosion and destroys itself.
 */
using UnityEngine;

public class RegaloDado : MonoBehaviour {
	private RectTransform Cartel;
	private Rigidbody miBody;
	private BoxCollider miBox;
	public string MiRegaloEs;
	public GameObject Explosion;
	void Awake () {

	miBox= GetComponent<BoxCollider>();
	miBody = GetComponent<Rigidbody>();
	Cartel = GameObject.Find("Unlock").GetComponent<RectTransform>();
		
	}
	void Start(){
		// The box collider stays off until Update pins the gift at y 27.
		miBox.enabled = false;
		Cartel = GameObject.Find("Unlock").GetComponent<RectTransform>();
	}
	void OnEnable() {
		miBody.AddForce(transform.forward*2,ForceMode.Impulse);
	}
	void OnTriggerEnter (Collider suelo) {
		// Hitting "Pisable" only turns gravity off, so the body keeps whatever velocity it already
		// has.
		if(suelo.gameObject.tag=="Pisable"){
			miBody.useGravity=false;
			print("no toca");
		}
		if(suelo.gameObject.tag=="Anulador"){
			Destroy(gameObject);
		}
		if(suelo.gameObject.tag=="Player"){	
			PlayerPrefs.SetInt(MiRegaloEs,1);
				Cartel.localPosition = new Vector2(Cartel.localPosition.x,229.5f);
				Instantiate(Explosion,transform.position,transform.rotation);
				Destroy(gameObject);
		}
		
	}
	void Update () {
		// At or below 27, the gift is placed at y 27, z -46.8 with x unchanged, and is made
		// kinematic so physics no longer moves it. This check runs again every frame after that.
		if(transform.position.y<=27f){
			miBox.enabled =true;
			transform.position= new Vector3(transform.position.x,27f,-46.8f);
			miBody.useGravity=false;
			miBody.isKinematic =true;

		}
	}
}
