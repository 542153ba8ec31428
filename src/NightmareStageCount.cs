using UnityEngine;

/// <summary>
/// Which hole of the nightmare stage is played, as "3/9".
/// </summary>
public class NightmareStageCount : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	public void SetStageInfo(NIGHTMARE_STAGE_HOLE_DATA holeData)
	{
		int holeCount = NightmareStageHoleTable.GetStageHoleDataList(holeData.master_nightmare_stage_code).Count;
		label.text = holeData.hole_number + "/" + holeCount;
	}
}
