using UnityEngine;

/// <summary>
/// One replay battle hole's result: the player's and the opponent's strokes for the hole and the totals
/// so far. Its button goes on to the next hole, or after the last hole to the battle's result.
/// </summary>
public class ReplayBattleHoleResultUI : MonoBehaviour
{
	[SerializeField]
	private UILabel playerStrokeLabel;
	[SerializeField]
	private UILabel enemyStrokeLabel;
	[SerializeField]
	private UILabel totalLabel;
	[SerializeField]
	private UILabel nextButtonLabel;

	private bool isLastHole;

	public void ShowReplayBattleResult(HoleRecord holeRecord, bool isLastHole)
	{
		this.isLastHole = isLastHole;
		GolfCourseHUD hud = GetComponentInParent<GolfCourseHUD>();
		IxreLix.Network.CharacterHoleInfo holeInfo = hud.Controller.CharacterHoleInfo;
		playerStrokeLabel.text = holeRecord.StrokeCount.ToString();
		enemyStrokeLabel.text = (holeInfo.GetEnemyScore() + holeRecord.GetPar()).ToString();
		HoleResultInfo.TotalData total = HoleResultInfo.Total();
		totalLabel.text = total.playerScore + " - " + total.enemyScore;
		nextButtonLabel.text = TextManager.GetString(isLastHole ? "REPLAY_BATTLE_RESULT" : "REPLAY_BATTLE_NEXT_HOLE");
	}

	/// <summary>The button: the next hole, or the battle's result after the last.</summary>
	private void OnClickNext()
	{
		SendMessageUpwards(isLastHole ? "ShowReplayBattleResultDialog" : "ReplayBattleStartNextHole");
	}
}
