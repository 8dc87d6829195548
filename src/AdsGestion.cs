using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The damage flag of the current mode and the rewarded video that continues a run.
/// </summary>
public class AdsGestion : MonoBehaviour {

	public static int sudmg;

	public void RewardCami () {
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	void HandleShowResult (ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			GetComponent<GestorLandia>().NewCamiset();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
