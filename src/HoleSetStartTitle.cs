using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The title of the hole about to be played: its label and par.
/// </summary>
public class HoleSetStartTitle : MonoBehaviour
{
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel parLabel;

	public void SetInfo(CharacterHoleInfo holeInfo)
	{
		HOLE_DATA holeData = holeInfo.GetHoleData();
		titleLabel.text = holeData.GetHolelabel();
		parLabel.text = "PAR " + holeData.par;
	}
}
