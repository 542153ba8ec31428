using UnityEngine;
using Eagle;

/// <summary>
/// How far the player's ball has gone from where it was hit, in yards, while it is shown.
/// </summary>
public class DistanceLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	public GolfPlayer Player { get; set; }

	private void Update()
	{
		if (Player == null)
		{
			return;
		}
		label.text = Extensions.MeterToYard(Player.GolfBall.ShotDistance).ToString("F1") + "y";
	}
}
