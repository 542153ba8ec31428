using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The hole select: one button for each hole the character has unlocked and may play (restricted holes
/// left out), named by the hole's code and labelled with its name and par. A tap confirms that hole with
/// the server, which then loads its course.
/// </summary>
public class HoleSelectController : MonoBehaviour
{
	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private UIButton holeButtonPrefab;

	void Start()
	{
		foreach (CharacterHoleInfo hole in CharacterHoleInfo.GetUnlockedHoleInfoList())
		{
			HOLE_DATA data = hole.GetHoleData();
			GameObject button = NGUITools.AddChild(grid.gameObject, holeButtonPrefab.gameObject);
			button.name = data.code.ToString();
			button.GetComponentInChildren<UILabel>().text = data.GetHolelabel() + "  Par " + data.par;
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, hole.ConfirmHole);
		}
		grid.repositionNow = true;
	}
}
