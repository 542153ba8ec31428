/*
 * Shows one item from master data together with a given skill level. UpdateInfo looks up the item,
 * loads its icon and detail image, and sets the rank sprites, name and cost. It then shows either
 * the skill block or the single-parameter block according to HasSkill. The helpers skip widgets
 * left unassigned in the inspector.
 */
using UnityEngine;

using IxreLix.Network;



public class GachaLineupDisplay : MonoBehaviour
{
	[SerializeField]
	private UITexture itemCardTexture;
	[SerializeField]
	private UITexture itemIconTexture;
	[SerializeField]
	private UISprite rankBg;
	[SerializeField]
	private UISprite rankIcon;
	[SerializeField]
	private UILabel itemNameLabel;
	[SerializeField]
	private UILabel costLabel;

	[SerializeField]
	private GameObject paramWithSkillRoot;
	[SerializeField]
	private UILabel skillNameLabel;
	[SerializeField]
	private UILabel skillLvLabel;
	[SerializeField]
	private UITexture skillIcon;
	[SerializeField]
	private UISprite paramWithSkillIcon;
	[SerializeField]
	private UILabel paramWithSkillLabel;

	[SerializeField]
	private GameObject paramOneRoot;
	[SerializeField]
	private UILabel paramOneLabel;
	[SerializeField]
	private UISprite paramOneIcon;

	public void UpdateInfo(int itemId, int skillLv)
	{
		ITEM_DATA itemData = MasterDataManager.Instance.Get<ItemTable>().Get(itemId);

		ImageLoader.LoadItemIcon(itemData.iconPath, itemIconTexture);
		ImageLoader.LoadItemDetailImage(itemData.detailImagePath, itemCardTexture);

		SetSpriteName(rankBg, CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false));
		SetSpriteName(rankIcon, CharacterItemInfo.GetRaritySpriteName(itemData));
		SetLabelText(itemNameLabel, itemData.name);
		SetLabelText(costLabel, itemData.cost.ToString());

		// Exactly one of the two roots is active, chosen by HasSkill.
		paramOneRoot.SetActive(!itemData.HasSkill);
		paramWithSkillRoot.SetActive(itemData.HasSkill);

		if(itemData.HasSkill)
		{
			// スキルあり
			SKILL_DATA skillData = MasterDataManager.Instance.Get<SkillTable>().Get(itemData.skillCode);
			// The skill level shown is the skillLv argument, not a value read from the item or
			// skill data.
			SetLabelText(skillNameLabel, skillData.name);
			SetLabelText(skillLvLabel, skillLv.ToString());
			ImageLoader.LoadSkillIcon(skillData.SpriteName, skillIcon);

			SetLabelText(paramWithSkillLabel, itemData.GetMaxParam().ToString());
			SetSpriteName(paramWithSkillIcon, CharacterItemInfo.GetParamIconName(itemData.GetMainParamType()));
		}
		else
		{
			// スキルなし
			SetLabelText(paramOneLabel, itemData.GetMaxParam().ToString());
			SetSpriteName(paramOneIcon, CharacterItemInfo.GetParamIconName(itemData.GetMainParamType()));
		}
	}

	/// <summary>
	/// Writes the text only when the label is assigned; a null label is ignored.
	/// </summary>
	private void SetLabelText(UILabel label, string text)
	{
		if(label == null)
		{
			return;
		}

		label.text = text;
	}

	/// <summary>
	/// Assigns the sprite name only when the sprite is assigned; a null sprite is ignored.
	/// </summary>
	private void SetSpriteName(UISprite sprite, string name)
	{
		if(sprite == null)
		{
			return;
		}

		sprite.spriteName = name;
		// spriteName が null or "" 以外なら有効にする
		sprite.enabled = !string.IsNullOrEmpty(name);
	}
}
