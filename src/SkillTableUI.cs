using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The table of the player's skills, one button each. Choosing one sets it for the next shot through
/// the controller and closes the table; onChangeSkillSelect tells the HUD's MP display.
/// </summary>
public class SkillTableUI : MonoBehaviour
{
	[SerializeField]
	private GameObject skillButtonPrefab;
	[SerializeField]
	private UIGrid grid;

	private readonly List<SkillSelectButton> buttons = new List<SkillSelectButton>();

	public event Action<SkillInfo> onChangeSkillSelect;

	public void ShowSkillTable(GolfPlayer player, List<SkillInfo> skillList)
	{
		buttons.ForEach(b => NGUITools.Destroy(b.gameObject));
		buttons.Clear();
		List<SkillInfo> entries = new List<SkillInfo>(skillList);
		entries.Insert(0, SkillInfo.Empty);
		foreach (SkillInfo skill in entries)
		{
			SkillSelectButton button = NGUITools.AddChild(grid.gameObject, skillButtonPrefab).GetComponent<SkillSelectButton>();
			button.SetSkill(skill, player);
			button.onSelect = OnSelectSkill;
			buttons.Add(button);
		}
		grid.Reposition();
	}

	private void OnSelectSkill(SkillInfo skill)
	{
		if (onChangeSkillSelect != null)
		{
			onChangeSkillSelect(skill);
		}
		GolfCourseHUD hud = GetComponentInParent<GolfCourseHUD>();
		hud.Controller.SelectUseSkill(skill.IsEmpty ? null : skill);
		SendMessageUpwards("CloseSkillTable");
	}
}
