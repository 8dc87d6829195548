/*
 * Shows the saved coin balance, kept in the static m_cmonedas so other code can change it, and
 * refreshes the labels every frame. Start also checks coin achievements against the total stored
 * under "Totalicas".
 */
using UnityEngine;
using UnityEngine.UI;

public class Monedero : MonoBehaviour {

	public Text micont;
	public Text micont2;
	public static int m_cmonedas = 0;
	public Text sumoney;

	private int ahorros;
	public static int totalcoins;

	void Start () { 
		totalcoins = PlayerPrefs.GetInt("Totalicas"); 
		ahorros = PlayerPrefs.GetInt ("Perras");
		micont.text = ahorros.ToString();
		micont2.text = ahorros.ToString();
		m_cmonedas = ahorros;
		CheckCoins(totalcoins);
	}

	void OnEnable(){
		ahorros = PlayerPrefs.GetInt("Perras");
		m_cmonedas = ahorros;
		sumoney.text = m_cmonedas.ToString ();
	}

	void Update () {
		sumoney.text = m_cmonedas.ToString ();

		// GestorLandia.leveando picks which counter label is updated; the other label keeps its
		// last value.
		if (GestorLandia.leveando == false) {
			micont.text = m_cmonedas.ToString ();
		} else {
			micont2.text = m_cmonedas.ToString ();
		}
	}

	void CheckCoins (int monedas){

		if (monedas >= 50) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_COINS_50");
		}
		if (monedas >= 500) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_COINS_500");
		}
	}
}
