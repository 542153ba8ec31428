/*
 * Shows a replay battle result as rank / points before and after, plus the point change with its
 * sign, e.g. 1200 then 1150 gives -50 and no change gives +0.
 */
using UnityEngine;

/// <summary>
/// The rank and rank points before and after the replay battle.
/// </summary>
public class ReplayBattleRankResult : MonoBehaviour
{
	public class ResultInfo
	{
		public int beforeRank;
		public int beforePoints;
		public int afterRank;
		public int afterPoints;
	}

	[SerializeField]
	private UILabel beforeLabel;
	[SerializeField]
	private UILabel afterLabel;
	[SerializeField]
	private UILabel pointsChangeLabel;

	public void SetInfo(ResultInfo info)
	{
		beforeLabel.text = info.beforeRank + " / " + info.beforePoints;
		afterLabel.text = info.afterRank + " / " + info.afterPoints;
		int change = info.afterPoints - info.beforePoints;
		pointsChangeLabel.text = (change >= 0 ? "+" : string.Empty) + change;
	}
}
