/*
 * Fills four labels from saved strings; a missing key leaves only the prefix text.
 */
using UnityEngine;
using UnityEngine.UI;
public class GetInfo : MonoBehaviour {

	public Text Lv;
	public Text Dista;
	public Text Enemie;
	public Text Rewar;





	public void SetTodo() 		 {
		Lv.text= "Level :" + PlayerPrefs.GetString ("LevelGo");
		Dista.text= "Distance :" + PlayerPrefs.GetString ("DistaGo");
		Enemie.text= "Enemies :" + PlayerPrefs.GetString ("EnemiGo");
		Rewar.text= "Reward :" + PlayerPrefs.GetString ("RewarGo");
	}
}
