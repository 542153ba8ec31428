using System;
using UnityEngine;

/// <summary>
/// A skill's button: its icon and MP cost, greyed out when the player cannot use it now. The HUD's
/// button opens the skill table; a button of the table reports its skill through onSelect.
/// </summary>
public class SkillSelectButton : MonoBehaviour
{
	[SerializeField]
	private UISprite iconSprite;
	[SerializeField]
	private UILabel costLabel;
	[SerializeField]
	private UIButton button;

	/// <summary>Set on the skill table's buttons.</summary>
	public Action<SkillInfo> onSelect;

	public SkillInfo Skill { get; private set; }

	public void SetSkill(SkillInfo skill, GolfPlayer player)
	{
		Skill = skill;
		bool isEmpty = skill == null || skill.IsEmpty;
		iconSprite.spriteName = isEmpty ? string.Empty : skill.GetIconName();
		costLabel.text = isEmpty ? string.Empty : skill.GetCost().ToString();
		button.isEnabled = isEmpty || player == null || player.CanUseSkill(skill);
	}

	private void OnClick()
	{
		if (onSelect != null)
		{
			if (button.isEnabled)
			{
				onSelect(Skill);
			}
			return;
		}
		SendMessageUpwards("ShowSkillTable");
	}
}
