using UnityEngine;

/// <summary>
/// A level button of the level menu: saves the level chosen with the distance, enemies and reward
/// to show, and shows them.
/// </summary>
public class BotonNivel : MonoBehaviour {

	public int nivel;
	public string distancia;
	public string enemigos;
	public string recompensa;
	public GetInfo info;

	public void Elegir () {
		PlayerPrefs.SetString("LevelGo", nivel.ToString());
		PlayerPrefs.SetString("DistaGo", distancia);
		PlayerPrefs.SetString("EnemiGo", enemigos);
		PlayerPrefs.SetString("RewarGo", recompensa);
		info.SetTodo();
	}
}
