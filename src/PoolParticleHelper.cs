/*
 * Restarts or halts the attached particle system from a clean state. Its renderer is shown while
 * playing and hidden once it has stopped and been cleared.
 */
using UnityEngine;

public class PoolParticleHelper : MonoBehaviour
{

	private void Play(){
		GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
		GetComponent<ParticleSystem>().time = 0.0f;
		GetComponent<ParticleSystem>().Clear(true);
		GetComponent<ParticleSystem>().Play(true);	
	}

	private void Stop(){
		GetComponent<ParticleSystem>().Stop();
		GetComponent<ParticleSystem>().time = 0.0f;
		GetComponent<ParticleSystem>().Clear(true);
		GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;	
	}
}
