using UnityEngine;
using Eagle;

/// <summary>
/// On an approach shot, the ground at the estimated landing point: how much higher or lower it lies than
/// the ball, read from the height grid.
/// </summary>
public class LandInfoUI : MonoBehaviour
{
	[SerializeField]
	private UILabel heightLabel;

	private HeightGridController heightGrid;

	public void SetHeightGridController(HeightGridController heightGrid)
	{
		this.heightGrid = heightGrid;
	}

	public void SetApproachMode(GolfPlayer player)
	{
		bool isApproach = GolfEngine.IsApproachShot(player.GolfBall);
		gameObject.SetActive(isApproach && heightGrid != null);
		if (!isApproach || heightGrid == null)
		{
			return;
		}
		float height = player.EstimatedLandingPoint.y - (player.BallPosition.y - player.GolfBall.BallRadius);
		heightLabel.text = (height >= 0f ? "+" : string.Empty) + Extensions.MeterToYard(height).ToString("F1") + "y";
	}
}
