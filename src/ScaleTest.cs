/*
 * On each enable, picks a random scaling duration of 0.5 to 2 seconds and a pause of 0.5 to 1.5
 * seconds. It then runs an endless coroutine that shrinks the object to zero, waits, grows it back
 * to full size and waits 2 or 3 seconds. Disabling stops the coroutine, so enabling again starts
 * one fresh loop from full scale.
 */
using UnityEngine;
using System.Collections;

public class ScaleTest : MonoBehaviour {
	private float waittime;
	private bool isScaling;
	private float duration = 1.5f;
	private Coroutine scaling;
	void OnEnable() {
		isScaling = false;
		transform.localScale = Vector3.one;
			waittime = Random.Range(0.5F, 1.5F);
			duration = Random.Range(0.5F, 2.0F); 
		scaling = StartCoroutine(DoScaleThing());
	}
	void OnDisable() {
		if (scaling != null) {
			StopCoroutine(scaling);
			scaling = null;
		}
	}

	public IEnumerator DoScaleThing() {
		while(true){
		// OnEnable resets isScaling, so a loop that was stopped partway can start again.
		if(isScaling==true) yield break;
		isScaling=true;
		float startTime = Time.time;        
		while(Time.time - startTime < duration) {
			// amount runs from 0 to 1 over the duration; for example, with duration 2, at 0.5
			// seconds the scale is 0.75.
			float amount = (Time.time - startTime) / duration;
			transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, amount);
			yield return null;
		}
		
		// The last frame inside the loop has amount below 1, so the exact end scale is set here.
		transform.localScale = Vector3.zero;
		 yield return new WaitForSeconds(waittime);
		startTime = Time.time;        
		while(Time.time - startTime < duration) {
			float amount = (Time.time - startTime) / duration;
			transform.localScale = Vector3.Lerp(Vector3.zero,Vector3.one, amount);
			yield return null;
		}
		transform.localScale = Vector3.one;
		isScaling=false;
		// The integer overload of Random.Range excludes its upper bound, so this pause is 2 or 3
		// seconds.
		yield return new WaitForSeconds(Random.Range(2,4));
		}
	}
 


}
