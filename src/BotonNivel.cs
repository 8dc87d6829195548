using UnityEngine;

/// <summary>
/// A level button of the level menu: an open level (at most one past LvApto, raised at each goal)
/// saves the level chosen with the distance, enemies and reward to show, and shows them; a locked
/// one does nothing.
/// </summary>
public class BotonNivel : MonoBehaviour {

	public int nivel;
	public string distancia;
	public string enemigos;
	public string recompensa;
	public GetInfo info;

	public void Elegir () {
		if (nivel > PlayerPrefs.GetInt("LvApto") + 1) {
			return;
		}
		PlayerPrefs.SetString("LevelGo", nivel.ToString());
		PlayerPrefs.SetString("DistaGo", distancia);
		PlayerPrefs.SetString("EnemiGo", enemigos);
		PlayerPrefs.SetString("RewarGo", recompensa);
		info.SetTodo();
	}
}
