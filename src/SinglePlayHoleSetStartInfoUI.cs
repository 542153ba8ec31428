using UnityEngine;
using IxreLix.Network;
using Eagle;

/// <summary>
/// Single play's hole card: the hole's length and the player's records on it (best strokes, best play
/// points), "-" where there is none yet.
/// </summary>
public class SinglePlayHoleSetStartInfoUI : MonoBehaviour
{
	[SerializeField]
	private UILabel distanceLabel;
	[SerializeField]
	private UILabel strokeRecordLabel;
	[SerializeField]
	private UILabel playPointsRecordLabel;

	public void SetHoleSetStartInfo(CharacterHoleInfo holeInfo)
	{
		HOLE_DATA holeData = holeInfo.GetHoleData();
		distanceLabel.text = holeData.distance + "y";
		CharacterHoleInfo record = CharacterHoleInfo.GetUnlockedHoleInfo(holeInfo.MasterHoleCode);
		strokeRecordLabel.text = record != null && record.StrokeRecord.HasValue ? record.StrokeRecord.Value.ToString() : "-";
		playPointsRecordLabel.text = record != null && record.PlayPointsRecord.HasValue ? record.PlayPointsRecord.Value.ToString() : "-";
	}
}
