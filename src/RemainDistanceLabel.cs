using UnityEngine;
using Eagle;

/// <summary>
/// The distance left to the cup, in yards (the HUD's "Remain Distance UI" hears "UpdateDistance").
/// </summary>
public class RemainDistanceLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	private void UpdateDistance(float distance)
	{
		label.text = Extensions.MeterToYard(distance).ToString("F1") + "y";
	}
}
