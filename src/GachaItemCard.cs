/*
 * Shows one gacha lineup entry as a card. Load stores the lineup and its item, then fills in the
 * name, cost, icon, parameter icons, skill or max-parameter block and background color. It also
 * writes the total count and passes the item and initial skill level to an
 * InstantiateItemDetailDialog on the same object. SetRemainNum reads Lineup.amount, so it must be
 * called after Load. It shows how many of the entry remain, colors that count against the total,
 * and shows the "got" marker once none remain.
 */
using IxreLix;

using IxreLix.Network;

using Eagle.UI;

using UnityEngine;



public class GachaItemCard : UIBehaviour
{
	[SerializeField]
	private UILabel itemName;
	[SerializeField]
	private UILabel cost;
	[SerializeField]
	private UISprite para1Sprite;
	[SerializeField]
	private UISprite para2Sprite;
	[SerializeField]
	private GameObject skillRoot;
	[SerializeField]
	private UITexture skillIcon;
	[SerializeField]
	private UILabel skillLevel;
	[SerializeField]
	private GameObject maxParaRoot;
	[SerializeField]
	private UILabel maxParaLabel;
	[SerializeField]
	private UITexture itemIcon;
	[SerializeField]
	private UISprite itemIconBackground;
	[SerializeField]
	private UILabel gachaNow;
	[SerializeField]
	private UILabel gachaTotal;
	[SerializeField]
	private GameObject got;
	[SerializeField]
	private UISprite background;


	/// <summary>
	/// Format for the total label: with "/{0}" and a lineup amount of 3 the label reads "/3".
	/// </summary>
	[SerializeField]
	private string gachaTotalFormat = "/{0}";

	public GACHA_LINEUP_DATA Lineup
	{
		get;
		private set;
	}

	public ITEM_DATA Item
	{
		get;
		private set;
	}

	public void Load(GACHA_LINEUP_DATA lineup)
	{
		this.Lineup = lineup;
		this.Item = lineup.Item;

		this.SetItemBaseInfo();
		this.SetItemIcon();
		this.SetParamIcon();
		this.SetSkillOrMaxParam();
		this.SetBackgroundColor();

		this.gachaTotal.text = string.Format(gachaTotalFormat, this.Lineup.amount);

		// The card's GameObject must carry an InstantiateItemDetailDialog component, since
		// GetComponent returns null when it is absent.
		this.gameObject.GetComponent<InstantiateItemDetailDialog>().SetItemData(this.Item, this.Lineup.initial_skill_level);
	}

	private void SetItemIcon()
	{
		ImageLoader.LoadItemIcon(this.Item.iconPath, this.itemIcon);
		this.itemIconBackground.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName(this.Item, false);
	}

	private void SetItemBaseInfo()
	{
		this.itemName.text = this.Item.name;
		this.cost.text = this.Item.cost.ToString();
	}

	private void SetParamIcon()
	{
		this.para1Sprite.spriteName = CharacterItemInfo.GetParamIconName(this.Item.GetMainParamType());

		MAIN_PARAMETER subParamType = this.Item.GetSubParamType();

		// A sub parameter type of 0 is treated as no second parameter, and the second icon is
		// hidden instead of being given a sprite.
		if(subParamType != 0)
		{
			this.para2Sprite.spriteName = CharacterItemInfo.GetParamIconName(subParamType);
		}
		else
		{
			this.para2Sprite.gameObject.SetActive(false);
		}
	}

	private void SetSkillOrMaxParam()
	{
		ATTACH_POINT attachPoint = (ATTACH_POINT)this.Item.attachPoint;

		// Items whose attach point is anything other than CLUB or ACCESSORY show the skill block;
		// clubs and accessories show the max parameter instead.
		if(attachPoint != ATTACH_POINT.CLUB && attachPoint != ATTACH_POINT.ACCESSORY)
		{
			this.skillRoot.SetActive(true);
			this.maxParaRoot.SetActive(false);

			SKILL_DATA skillData = this.Item.GetSkillData();
			// Without skill data the skill root stays active, but its icon and level inside it are
			// hidden.
			if(skillData != null)
			{
				ImageLoader.LoadSkillIcon(skillData.SpriteName, this.skillIcon);
				this.skillLevel.text = this.Lineup.initial_skill_level.ToString();
			}
			else
			{
				this.skillIcon.gameObject.SetActive(false);
				this.skillLevel.gameObject.SetActive(false);
			}
		}
		else
		{
			this.skillRoot.SetActive(false);
			this.maxParaRoot.SetActive(true);

			this.maxParaLabel.text = this.Item.GetMaxParam().ToString();
		}
	}

	private void SetBackgroundColor()
	{
		this.background.color = GachaColor.GetBGColor(this.Item.rarity);
	}

	public void SetRemainNum(int num)
	{
		this.gachaNow.text = num.ToString();
		// The color compares the remaining count with the lineup's full amount, which Load must
		// already have set.
		this.gachaNow.color = GachaColor.Get(num, Lineup.amount);
		// The "got" marker appears only when zero remain, for example after the last of a 3-item
		// entry is drawn.
		this.got.SetActive(num == 0);
	}
}
