using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The hole's information during play (the HUD's "Hole Information UI"): hole number, par and length
/// ("ShowHoleInfo").
/// </summary>
public class HoleInformationUI : MonoBehaviour
{
	[SerializeField]
	private UILabel holeLabel;
	[SerializeField]
	private UILabel parLabel;
	[SerializeField]
	private UILabel distanceLabel;

	private void ShowHoleInfo()
	{
		CharacterHoleInfo holeInfo = GetComponentInParent<GolfCourseHUD>().Controller.CharacterHoleInfo;
		HOLE_DATA holeData = holeInfo.GetHoleData();
		holeLabel.text = holeData.GetHolelabel();
		parLabel.text = "PAR " + holeData.par;
		distanceLabel.text = holeData.distance + "y";
	}
}
