using UnityEngine;

/// <summary>
/// The cut-in shown when a skill is used: its name and icon, gone after its time.
/// </summary>
public class SkillCutInUI : MonoBehaviour
{
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UISprite iconSprite;
	[SerializeField]
	private float showTime = 1f;

	public void SetInfo(SkillInfo skill)
	{
		nameLabel.text = skill.Name;
		iconSprite.spriteName = skill.GetIconName();
		Destroy(gameObject, showTime);
	}
}
