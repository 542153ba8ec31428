/*
 * Builds the section for the single rarity set in the inspector. Load takes the gacha's lineups of
 * that rarity, orders their series by the master data order field and creates one GachaItemSeries
 * per series. A series flagged show_detail_image gets the prefab that has a detail image. The
 * header then shows how many items of this rarity remain out of the summed lineup amounts.
 * TableReposition arranges each series before the table and then adjusts the size, and
 * OnResetGacha restores the header and every series to full.
 */
using IxreLix;

using IxreLix.Network;

using Eagle.UI;

using System.Collections.Generic;

using System.Linq;

using UnityEngine;


public class GachaItemSeriesRoot : UIBehaviour
{
	[SerializeField]
	private int rarity;
	[SerializeField]
	private UITable table;
	[SerializeField]
	private AutoAdjustComponentSize autoAdjustComponentSize;
	[SerializeField]
	private GameObject itemSeriesWithDetailPrefab;
	[SerializeField]
	private GameObject itemSeriesPrefab;
	[SerializeField]
	private UILabel remain;
	[SerializeField]
	private UILabel max;

	private int maxNum;

	[SerializeField]
	private string remainFormat = "{0}";
	[SerializeField]
	private string maxFormat = "/{0}";

	private List<GachaItemSeries> elements = new List<GachaItemSeries>();

	public int Rarity
	{
		get
		{
			return rarity;
		}
	}

	public void Load(GACHA_DATA gacha, List<int> boxContentLineups)
	{
		var rarityLineups = GachaLineupTable.Lineups(gacha).Where(lineup => lineup.Item.rarity == rarity).ToList();
		var rarityIncludeSeriesCodes = rarityLineups.Select(lineup => lineup.Item.seriesId).Distinct().ToList();
		// Series are ordered ascending by their order value from ItemSeriesTable.
		rarityIncludeSeriesCodes.Sort((a, b) =>
		{
			ItemSeriesTable orderTable = MasterDataManager.Instance.Get<ItemSeriesTable>();
			return orderTable.Get(a).order - orderTable.Get(b).order;
		});

		foreach (int seriesCode in rarityIncludeSeriesCodes)
		{
			this.CreateItemSeries(seriesCode, boxContentLineups, rarityLineups);
		}

		// The remaining count is the number of box entries whose code belongs to this rarity: the
		// box [3, 3, 9] with rarity codes {3, 4} gives 2.
		var lineupCodes = rarityLineups.Select(lineup => lineup.code);
		var remainNum = boxContentLineups
			.Where(lineupCode => lineupCodes.Contains(lineupCode))
			.Count();
		// The maximum is the sum of the lineup amounts, so amounts 2 and 3 give 5.
		this.maxNum = rarityLineups.Select(lineup => lineup.amount).Sum();

		this.UpdateHeader(remainNum);
	}

	private void UpdateHeader(int remainNum)
	{
		this.remain.text = string.Format(this.remainFormat, remainNum);
		this.max.text = string.Format(this.maxFormat, this.maxNum);
		this.remain.color = GachaColor.Get(remainNum, this.maxNum);
	}

	private void CreateItemSeries(int seriesCode, List<int> boxContentLineups, List<GACHA_LINEUP_DATA> lineups)
	{
		var series = MasterDataManager.Instance.GetItemSeriesData(seriesCode);
		GameObject prefab;

		if (series.show_detail_image)
		{
			prefab = this.itemSeriesWithDetailPrefab;
		}
		else
		{
			prefab = this.itemSeriesPrefab;
		}

		var gachaItemSeries = NGUITools.AddChild(this.table.gameObject, prefab).GetComponent<GachaItemSeries>();
		this.elements.Add(gachaItemSeries);
		// Each series receives all lineups of the rarity and filters them to its own series.
		gachaItemSeries.Load(this.rarity, series, lineups, boxContentLineups);
	}

	public void TableReposition()
	{
		// Each series grid is repositioned before the table, so the table arranges the series
		// after their contents are laid out.
		foreach (GachaItemSeries r in this.elements) {
			r.TableReposition();
		}
		this.table.Reposition();
		this.autoAdjustComponentSize.Adjust();
	}

	public void OnResetGacha()
	{
		// After a reset the header reads maxNum remaining out of maxNum.
		this.UpdateHeader(this.maxNum);

		foreach (GachaItemSeries r in this.elements) {
			r.OnResetGacha();
		}
	}
}
