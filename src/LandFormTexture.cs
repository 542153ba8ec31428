using System.Collections;
using UnityEngine;
using Eagle;

/// <summary>
/// After a shot: where the ball came to rest ("ground fairway", "ground bunker" ...) and how far it is
/// left to the cup, in yards. Started by the HUD's "StartAnimation" broadcast.
/// </summary>
public class LandFormTexture : MonoBehaviour
{
	/// <summary>What the label shows.</summary>
	public class LandFormInfo
	{
		public LandFormInfo(GroundType groundType, float remainDistance)
		{
			GroundType = groundType;
			RemainDistance = remainDistance;
		}

		public GroundType GroundType { get; private set; }

		public float RemainDistance { get; private set; }
	}

	[SerializeField]
	private UISprite groundSprite;
	[SerializeField]
	private UILabel remainLabel;

	private void StartAnimation(LandFormInfo info)
	{
		groundSprite.spriteName = "ground " + info.GroundType.ToString().ToLowerInvariant();
		remainLabel.text = Extensions.MeterToYard(info.RemainDistance).ToString("F1") + "y";
	}
}
