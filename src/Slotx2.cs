using UnityEngine;
using System.Collections;

/// <summary>
/// The mission machine: when switched on it waits until the quest panel is awake, then picks the
/// mission type and goal (1 to 8 each) and starts the quest.
/// </summary>
public class Slotx2 : MonoBehaviour {

	public static bool hagoQuest;
	public static int TipoMision;
	public QuestEvents quest;

	void Awake () {
		hagoQuest = false;
	}

	void OnEnable () {
		StartCoroutine(Elige());
	}

	IEnumerator Elige () {
		while (!quest.gameObject.activeInHierarchy) {
			yield return null;
		}
		int tipo = Random.Range(1, 9);
		int meta = Random.Range(1, 9);
		TipoMision = tipo;
		hagoQuest = true;
		quest.Activar(tipo, meta);
	}
}
