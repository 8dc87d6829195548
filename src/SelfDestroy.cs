/*
 * Plays suaudio once at its position on every enable. Destroys the object once its particle system
 * has no live particles left.
 */
using UnityEngine;

public class SelfDestroy : ObjectPool {
	public AudioClip suaudio;
	private ParticleSystem misps;
	void OnEnable () {
		if (suaudio){
			AudioSource.PlayClipAtPoint(suaudio, transform.position, 1);
		}
	}

	void Start () { misps=	GetComponent<ParticleSystem>();	
	}

	void Update () {
		// Objects without a particle system are never destroyed here.
		if (misps && !misps.IsAlive ()){
			Destroy (gameObject);
		}
	}
}
