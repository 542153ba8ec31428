using System.Collections;
using UnityEngine;

/// <summary>
/// The player's MP against its maximum, and the cost of the skill chosen; MP recovered after a shot
/// counts up.
/// </summary>
public class SkillMpInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel mpLabel;
	[SerializeField]
	private UILabel costLabel;
	[SerializeField]
	private UISprite mpGauge;
	[SerializeField]
	private float recoverTime = 1f;

	private int maxMp;

	public void UpdateInfo(GolfPlayer player)
	{
		UpdateInfo(player, player.UseSkill);
	}

	public void UpdateInfo(GolfPlayer player, SkillInfo skill)
	{
		maxMp = player.MaxMp;
		ShowMp(player.Mp);
		costLabel.text = skill == null || skill.IsEmpty ? string.Empty : "-" + skill.GetCost();
	}

	public IEnumerator MpRecoverAnimation(int beforePoint, int recoverPoint)
	{
		float time = 0f;
		while (time < recoverTime)
		{
			time += Time.deltaTime;
			ShowMp(beforePoint + Mathf.RoundToInt(recoverPoint * Mathf.Clamp01(time / recoverTime)));
			yield return null;
		}
		ShowMp(beforePoint + recoverPoint);
	}

	private void ShowMp(int mp)
	{
		mpLabel.text = mp + "/" + maxMp;
		mpGauge.fillAmount = maxMp > 0 ? (float)mp / maxMp : 0f;
	}
}
