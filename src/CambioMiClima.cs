using UnityEngine;

/// <summary>
/// Shows one weather object and one backdrop of its arrays and hides the others.
/// </summary>
public class CambioMiClima : MonoBehaviour {

	public GameObject[] climas;
	public GameObject[] fondos;

	public void Esteclima (int clima, int fondo) {
		for (int i = 0; i < climas.Length; i++) {
			climas[i].SetActive(i == clima);
		}
		for (int i = 0; i < fondos.Length; i++) {
			fondos[i].SetActive(i == fondo);
		}
	}

	public void Restart () {
		Esteclima(0, 0);
	}
}
