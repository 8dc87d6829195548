using UnityEngine;

/// <summary>
/// An enemy or a breakable box. Its kind is the quest's number (2 raptor, 3 creeper, 4 zombie,
/// 8 box); what carries the tag rompe breaks it, counts it and sends it back to its pool.
/// </summary>
public class Rompible : PoolItem {

	public int tipo;
	public string rompe;

	public override void OnTriggerEnter (Collider otro) {
		if (otro.gameObject.tag != rompe) {
			return;
		}
		switch (tipo) {
		case 2:
			ContadorDead.cuantosRapto++;
			break;
		case 3:
			ContadorDead.cuantosCreeps++;
			break;
		case 4:
			ContadorDead.cuantosLolos++;
			break;
		}
		if (Slotx2.hagoQuest == true && Slotx2.TipoMision == tipo) {
			QuestEvents.CuantosQuestDone++;
		}
		Recycle();
	}
}
