/*
 * Asks through NPC windows whether to resume an interrupted nightmare stage. The first window
 * depends on IsHighStage. Yes reloads the nightmare scene, and no opens a confirmation whose no
 * gives up the stage.
 */
using UnityEngine;
using Eagle;
using IxreLix.Network;

public class NightmareBreakController : MonoBehaviour {

	#region Constants NPC ID
	const int HighNightmareBreakId = 102450;
	const int SuperNightmareBreakId = 102451;
	const int ConfirmNightmareBreakId = 102452;
	#endregion

	void Start () {
		int npcId = NightmareResumeData.IsHighStage() ? HighNightmareBreakId : SuperNightmareBreakId;
		CommonNPCWindow window = CommonNPCWindow.Open (npcId);
		window.OnYes += ContinueNightmareStage;
		window.OnNo += this.ShowConfirmDialog;
	}

	void ContinueNightmareStage () {
		SceneSelector.LoadNightmare ();
	}

	void ShowConfirmDialog () {
		CommonNPCWindow window = CommonNPCWindow.Open (ConfirmNightmareBreakId);
		window.OnYes += ContinueNightmareStage;
		window.OnNo += CloseNightnmareStage;
	}

	void CloseNightnmareStage () {
		// Resume data is cleared and the main menu loaded only in the callback passed to
		// GiveupNightmareStage.
		NightmareStageTable.GiveupNightmareStage (() => {
			NightmareResumeData.ClearAll ();
			SceneSelector.LoadMainMenu ();
		});
	}
}
