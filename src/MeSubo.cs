/*
 * Snaps this UI element back to its starting local y two seconds after it reaches 229.5 or lower.
 * Each frame the condition holds starts another delayed reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MeSubo : MonoBehaviour {

	private RectTransform cartel;
	private float posy;

	void Awake(){
		cartel = GetComponent<RectTransform>();
	}

	void Start () {
		posy = cartel.localPosition.y;
	}
	
	void Update () {
		if (cartel.localPosition.y <= 229.5) {
			StartCoroutine (UpAndDown (2));
		}
	}

	IEnumerator UpAndDown (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		cartel.localPosition = new Vector2 (cartel.localPosition.x, posy);
	}
}
