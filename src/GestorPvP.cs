/*
 * Shows elapsed whole seconds and a pause panel hidden at start; its buttons reload this mode or
 * load the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GestorPvP : MonoBehaviour {
	public GameObject cPausa;
	public Text timer;
	float CuanToTemp;

	// Use this for initialization
	void Start () {
		cPausa.SetActive(false);
	}
	
	public void ShowMenu () {
		cPausa.SetActive(true);
	}

	public void RestartThis()
	{
		SceneManager.LoadScene("PlayFast");
	}

	public void aMenu()
	{
		SceneManager.LoadScene("Loader");
	}

	void Update()
	{
		// Accumulates scaled time, so the count stops while timeScale is 0.
		CuanToTemp+= Time.deltaTime;
				// Whole seconds elapsed: 0.6 s shows "0".
				timer.text = Mathf.Floor(CuanToTemp).ToString() ;
	}
}
