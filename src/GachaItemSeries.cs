/*
 * Shows one item series within one rarity. Load narrows the rarity's lineups to this series and
 * sets the series name for the player's gender. It also sets an optional detail image and shared
 * max parameter, creates one GachaItemCard per lineup under the grid, fills remaining counts from
 * the box contents and tints the rarity sprites and labels. UpdateItemCards and OnResetGacha later
 * refresh the counts on the cards created here, and TableReposition re-lays out the grid.
 */
using IxreLix;

using System;

using System.Collections.Generic;

using System.Linq;

using UnityEngine;

using Eagle.UI;

using IxreLix.Network;
public class GachaItemSeries : UIBehaviour
{
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UIGrid grid;
	[SerializeField]
	private UITexture itemDetailImage;
	[SerializeField]
	private UILabel maxParam;
	[SerializeField]
	private List<UISprite> rarityColorSprites = new List<UISprite>();
	[SerializeField]
	private List<UISprite> rarityColorLabels = new List<UISprite>();

	[SerializeField]
	private GameObject itemCardPrefab;

	private List<GachaItemCard> elements = new List<GachaItemCard>();

	public void Load(int rarity, ITEM_SERIES_DATA series, List<GACHA_LINEUP_DATA> rarityLineups, List<int> boxContentLineups)
	{
		List<GACHA_LINEUP_DATA> seriesLineups = rarityLineups.Where(lineup => lineup.Item.seriesId == series.code).ToList();
		this.SetNameLabel(series);
		this.SetDetail(seriesLineups);
		this.CreateItemCards(seriesLineups);
		this.UpdateItemCards(boxContentLineups);

		foreach(var sprite in this.rarityColorSprites)
		{
			sprite.color = GachaColor.GetBGColor(rarity);
		}

		foreach(var label in this.rarityColorLabels)
		{
			label.color = GachaColor.GetLabelColor(rarity);
		}
	}

	private void SetNameLabel(ITEM_SERIES_DATA series)
	{
		if(this.nameLabel == null)
		{
			return;
		}

		// A MALE character takes the male series name and any other gender takes the female one.
		this.nameLabel.text = WebAPIManager.GetInstance().CharacterInfo.Gender == (int)GENDER.MALE
			? series.male_name
			: series.female_name;
	}

	private void SetDetail(List<GACHA_LINEUP_DATA> lineups)
	{
		if(this.itemDetailImage != null)
		{
			// The detail image comes from the first lineup of the series.
			ImageLoader.LoadItemDetailImage(lineups[0].Item.detailImagePath, this.itemDetailImage);
		}

		if(this.maxParam != null)
		{
			// The max parameter is shown only when every lineup shares one value: 120 and 120 show
			// "120", while 120 and 150 hide the label.
			var maxParams = lineups.Select(lineup => lineup.Item.GetMaxParam()).Distinct().ToList();
			if(maxParams.Count == 1)
			{
				this.maxParam.text = maxParams[0].ToString();
			}
			else
			{
				this.maxParam.gameObject.SetActive(false);
			}
		}
	}

	private void CreateItemCards(List<GACHA_LINEUP_DATA> lineups)
	{
		// Sorts the list in place by attach point ascending, so cards are added to the grid in
		// that order.
		lineups.Sort((a, b) => a.Item.attachPoint - b.Item.attachPoint);

		foreach (var lineup in lineups)
		{
			var itemCard = NGUITools.AddChild(this.grid.gameObject, this.itemCardPrefab);
			Destroy(itemCard.GetComponent<UIPanel>());

			var itemCardComponent = itemCard.GetComponent<GachaItemCard>();

			this.elements.Add(itemCardComponent);
			itemCardComponent.Load(lineup);
		}
	}

	public void UpdateItemCards(List<int> boxContentLineups)
	{
		foreach (var r in this.elements)
		{
			// Each occurrence of a lineup code in the box list counts as one remaining item: for
			// lineup 5, the list [5, 5, 7] gives 2.
			var remainNum = boxContentLineups.Where(lineupCode => lineupCode == r.Lineup.code).Count();
			r.SetRemainNum(remainNum);
		}
	}

	public void TableReposition()
	{
		this.grid.Reposition();
	}

	public void OnResetGacha()
	{
		foreach (var r in this.elements)
		{
			// After a reset each card shows its full lineup amount as remaining.
			r.SetRemainNum(r.Lineup.amount);
		}
	}
}
