using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TestSound : MonoBehaviour
{
    public AudioClip clickClip; //Variable where we save our sound
    public Button boton;

    
	void OnEnable () {

        if (boton.gameObject.GetComponent<EventTrigger>() == null)
        {
            boton.gameObject.AddComponent<EventTrigger>();
        }
        boton.onClick.AddListener(PlayClickClip);
	}

	void OnDisable () {
        boton.onClick.RemoveListener(PlayClickClip);
	}

    //Function that we are going to call to play the desired sound
    public void PlayClickClip()
    {
        // Needs a camera tagged MainCamera. The sound plays at its position.
        AudioSource.PlayClipAtPoint(clickClip,Camera.main.transform.position); //Call inside this function the sound we need
    }
}
