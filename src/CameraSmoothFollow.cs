/*
 * Adds the player's run and level controls to the camera's follow behaviour, and a level time
 * limit. The controls all act on the target's LaVida. While a level is being played and the player
 * is alive, Update adds up seconds and calls LvDeadTime once when the total reaches cuanto. The
 * flag acabado blocks a second call until Reloj clears the count at the next level start or
 * restart.
 */
using UnityEngine;

/// <summary>
/// The camera's follow (Seguimiento) with the run and level controls of the player it follows,
/// and the level's time limit.
/// </summary>
public class CameraSmoothFollow : Seguimiento {

	/// <summary>
	/// Seconds allowed for a level; zero or less turns the limit off.
	/// </summary>
	public int cuanto;

	LaVida suVida;
	Vector3 posIni;
	float tiempo;
	bool acabado;

	void Awake () {
		// The target must carry LaVida and be set before Awake, or every control below fails on a
		// null suVida.
		suVida = target.GetComponent<LaVida>();
		posIni = target.transform.position;
	}

	void Update () {
		if (GestorLandia.leveando && GestorLandia.Jugando && LaVida.Vives && cuanto > 0 && !acabado) {
			tiempo += Time.deltaTime;
			if (tiempo >= cuanto) {
				acabado = true;
				suVida.LvDeadTime();
			}
		}
	}

	void Reloj () {
		tiempo = 0;
		acabado = false;
	}

	public void LesGo () {
		suVida.Revives();
	}

	public void LesGoLv () {
		Reloj();
		suVida.RvAdLv();
	}

	public void ResLv () {
		Reloj();
		target.transform.position = posIni;
		CtrlJuga.posold = 0;
		suVida.muertoini = false;
		suVida.ReLv();
		suVida.Vamos();
	}

	public void Mision () {
		suVida.coco.SetActive(true);
		suVida.Vamos();
	}

	public void Insane () {
		suVida.coco.SetActive(true);
		suVida.Vamos();
	}

	public void DaleRwd (int monedas) {
		Monedero.m_cmonedas += monedas;
		PlayerPrefs.SetInt("Perras", Monedero.m_cmonedas);
	}

	public void DaleRwd (string pj) {
		PlayerPrefs.SetInt(pj, 1);
	}
}
