using System.Linq;
using UnityEngine;
using Eagle;

/// <summary>
/// A shot's result (the HUD's "Shot Result UI"): how far it went and how far is left, and the play points
/// the shot earned ("SetShotResult", "UpdatePlayPointGainLabel").
/// </summary>
public class ShotResultUI : MonoBehaviour
{
	[SerializeField]
	private UILabel shotDistanceLabel;
	[SerializeField]
	private UILabel remainDistanceLabel;
	[SerializeField]
	private UILabel playPointGainLabel;

	private ShotRecord record;

	private void SetShotResult(ShotRecord record)
	{
		this.record = record;
		shotDistanceLabel.text = Extensions.MeterToYard(record.ShotDistance).ToString("F1") + "y";
		remainDistanceLabel.text = Extensions.MeterToYard(record.RemainDistance).ToString("F1") + "y";
		UpdatePlayPointGainLabel();
	}

	private void UpdatePlayPointGainLabel()
	{
		int points = record == null ? 0 : record.PlayPointList.Sum(p => p.Point);
		playPointGainLabel.text = "+" + points + "pp";
	}
}
