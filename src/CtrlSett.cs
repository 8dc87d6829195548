/*
 * Drives a language selector label. On start it saves the current Language value under the
 * "idioma" preference and shows that language's name. Each CmbLg call steps an index kept under
 * "miidioma" through eight languages. updateLg turns a stored code string into label text and a
 * Language.SwitchLanguage call, while setupdateLg does the same from the index and then writes the
 * resulting current language back to "idioma". The index is kept apart from "idioma", so the cycle
 * resumes from its saved value, not from the language shown at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class CtrlSett : MonoBehaviour {
	int langini;
	int queBand;
	public Text Langu;

	// Use this for initialization
	void Start () {

		print(Language.CurrentLanguage());
		PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
		updateLg ();
	}
	
	/// <summary>
	/// Adds one to the saved index and wraps after 7, so 3 becomes 4 (Korean) and 7 becomes 0,
	/// which falls to the English default.
	/// </summary>
	public void CmbLg() {
		queBand = PlayerPrefs.GetInt("miidioma");
		if (queBand < 7) {
			queBand++; 
		} else {
			queBand = 0;
		}
		setupdateLg (queBand);
		PlayerPrefs.SetInt("miidioma", queBand);

	}
			

	/// <summary>
	/// Any code other than the seven listed shows English and switches to EN.
	/// </summary>
	private void updateLg() {

		string idioma = PlayerPrefs.GetString ("idioma");
		PlayerPrefs.SetString ("idioma", idioma);

		switch (idioma) {
		case "DE":
			Langu.text = "German";
			Language.SwitchLanguage ("DE");
			break;
		case "ES":
			Langu.text = "Español";
			Language.SwitchLanguage ("ES");
			break;
		case "FR":
			Langu.text = "French";
			Language.SwitchLanguage ("FR");
			break;
		case "KO":
			Langu.text = "Korean";
			Language.SwitchLanguage ("KO");
			break;
		case "PT":
			Langu.text = "Portugues/Brazil";
			Language.SwitchLanguage ("PT");
			break;
		case "RU":
			Langu.text = "Russian";
			Language.SwitchLanguage ("RU");
			break;
		case "ZH":
			Langu.text = "Chinesse";
			Language.SwitchLanguage ("ZH");
			break;
		default:
			Langu.text = "English";
			Language.SwitchLanguage ("EN");
			break;
		}

	}

	/// <summary>
	/// Index 0 and any value outside 1–7 select English, and every branch saves the language
	/// reported after the switch under "idioma".
	/// </summary>
	void setupdateLg(int queBand) {

		switch (queBand) { 

		case 1:
			Langu.text = "German";
			Language.SwitchLanguage ("DE");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break;
		case 2:
			Langu.text = "Español";
			Language.SwitchLanguage ("ES");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break;
		case 3:
			Langu.text = "French";
			Language.SwitchLanguage ("FR");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break;
		case 4:
			Langu.text = "Korean";
			Language.SwitchLanguage ("KO");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break; 
		case 5:
			Langu.text = "Portugues/Brazil";
			Language.SwitchLanguage ("PT");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break; 
		case 6:
			Langu.text = "Russian";
			Language.SwitchLanguage ("RU");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break; 
		case 7:
			Langu.text = "Chinesse";
			Language.SwitchLanguage ("ZH");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break;
		default:
			Langu.text = "English";
			Language.SwitchLanguage ("EN");
			PlayerPrefs.SetString ("idioma", Language.CurrentLanguage ().ToString ());
			break;

		}


	}
}
