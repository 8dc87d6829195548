/*
 * Keeps the saved kill tallies for three enemy kinds and turns them into achievements and unlock
 * flags. Awake loads the tallies and the best score from PlayerPrefs and shows the score. Start
 * loads the tallies again. Other code raises the public static counters and then calls Achieves,
 * which writes them back and checks each tier.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ContadorDead : MonoBehaviour {

	public GameObject Logros;
	public GameObject Leader;
	public Text BestText;

	private int SuperBest;
	public static int cuantosLolos;
	public static int cuantosRapto;
	public static int cuantosCreeps;

	void Awake(){
		cuantosRapto = PlayerPrefs.GetInt("Raptors");
		cuantosCreeps = PlayerPrefs.GetInt("Creepers");
		cuantosLolos = PlayerPrefs.GetInt("Zombies");
		SuperBest = PlayerPrefs.GetInt ("Maricas");
		BestText.text = "TOP  "+SuperBest;
	}

	void Start () {
		cuantosRapto = PlayerPrefs.GetInt("Raptors");
		cuantosCreeps = PlayerPrefs.GetInt("Creepers");
		cuantosLolos = PlayerPrefs.GetInt("Zombies");
	}

	/// <summary>
	/// Tiers are cumulative and are checked on every call: with 60 raptors, both the 5 and the 50
	/// unlocks are requested again each time. Reaching 500 also sets the flag keys that QuestEvents
	/// uses as skin unlocks.
	/// </summary>
	public static void Achieves (){
		
		PlayerPrefs.SetInt("Raptors",cuantosRapto);
		PlayerPrefs.SetInt("Creepers",cuantosCreeps);
		PlayerPrefs.SetInt("Zombies",cuantosLolos);

		if (cuantosLolos >= 5) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_ZOMBIES_5");
		}
		if (cuantosLolos >= 50) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_ZOMBIES_50");
		}
		if (cuantosLolos >= 500) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_ZOMBIES_500");
			PlayerPrefs.SetInt ("MechaFrizer",1);
		}

		if (cuantosRapto >= 5) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_RAPTORS_5");
		}
		if (cuantosRapto >= 50) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_RAPTORS_50");
		}
		if (cuantosRapto >= 500) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_RAPTORS_500");
			PlayerPrefs.SetInt ("OwenGradi",1);
		}


		if (cuantosCreeps >= 5) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_CREEPERS_5");
		}
		if (cuantosCreeps >= 50) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_CREEPERS_50");
		}
		if (cuantosCreeps >= 500) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_CREEPERS_500");
			PlayerPrefs.SetInt ("Herobrine",1);
		}
	}

}
