using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The chat stamp slots screen, laid over the current scene (an OverCoverScene): the catalogue of
/// chat stamps (owned ones usable, the blank one clears a slot) and the chat slots in order. A card
/// tapped is reported with its code (catalogue) or its slot order (slots); StampEquipPresenter decides
/// and calls UpdateSelect or UpdateOrder. Closing the screen destroys it, which raises onDestroy.
/// </summary>
public class StampEquipHUD : OverCoverSceneBase
{
	private static readonly string prefabPath = "UIs/StampEquipHUD/StampEquipHUD";

	[SerializeField]
	private StampSubmitCard cardPrefab;

	[SerializeField]
	private UIGrid stampGrid;

	[SerializeField]
	private UIGrid equipGrid;

	[SerializeField]
	private UILabel equipCountLabel;

	[SerializeField]
	private UILabel haveCountLabel;

	private readonly List<StampSubmitCard> stampCards = new List<StampSubmitCard>();

	private readonly List<StampSubmitCard> equipCards = new List<StampSubmitCard>();

	private Action<int?, int?> onClickCard;

	public static StampEquipHUD Open()
	{
		StampEquipHUD hud = CreateObject(prefabPath).GetComponent<StampEquipHUD>();
		hud.Resume();
		return hud;
	}

	/// <summary>
	/// Lays out the catalogue and the slots; haveCount of maxExistCount stamps are owned.
	/// onClickCard gets (code, null) for a catalogue card and (code, order) for a slot.
	/// </summary>
	public void Setup(IList<StampInfo> allStamps, IList<StampInfo> orderedEquipStamps, int equipCount, int maxEquipCount, int haveCount, int maxExistCount, Action<int?, int?> onClickCard)
	{
		this.onClickCard = onClickCard;
		FillCards(stampGrid, stampCards, allStamps, OnClickStampCard);
		haveCountLabel.text = string.Format("{0} / {1}", haveCount, maxExistCount);
		UpdateOrder(orderedEquipStamps, equipCount, maxEquipCount);
	}

	/// <summary>Marks the cards whose stamp is selected.</summary>
	public void UpdateSelect(IList<StampInfo> allStamps, IList<StampInfo> orderedEquipStamps)
	{
		MarkSelected(stampCards, allStamps);
		MarkSelected(equipCards, orderedEquipStamps);
	}

	/// <summary>Shows the slots again in their new order, none selected, and no catalogue card selected
	/// either (a swap ends every selection).</summary>
	public void UpdateOrder(IList<StampInfo> orderedEquipStamps, int equipCount, int maxEquipCount)
	{
		FillCards(equipGrid, equipCards, orderedEquipStamps, OnClickEquipCard);
		MarkSelected(equipCards, orderedEquipStamps);
		stampCards.ForEach(card => card.Selected = false);
		equipCountLabel.text = string.Format("{0} / {1}", equipCount, maxEquipCount);
	}

	private void FillCards(UIGrid grid, List<StampSubmitCard> cards, IList<StampInfo> stamps, Action<StampSubmitCard> onClick)
	{
		foreach (StampSubmitCard card in cards)
		{
			Destroy(card.gameObject);
		}
		cards.Clear();
		foreach (StampInfo stamp in stamps)
		{
			// The catalogue's stamps (StampEquipModel, from ItemTable) carry only their icon path, the stamp's picture.
			stamp.StampPath = stamp.StampPath ?? stamp.IconPath;
			StampSubmitCard card = LoadChildUIFromPrefab(grid.transform, cardPrefab.gameObject).GetComponent<StampSubmitCard>();
			card.SetStampItemData(stamp);
			card.OnClickCard += onClick;
			cards.Add(card);
		}
		grid.repositionNow = true;
	}

	private static void MarkSelected(List<StampSubmitCard> cards, IList<StampInfo> stamps)
	{
		for (int i = 0; i < cards.Count && i < stamps.Count; i++)
		{
			cards[i].Selected = stamps[i].Selected;
		}
	}

	private void OnClickStampCard(StampSubmitCard card)
	{
		onClickCard(card.Info.Code, null);
	}

	private void OnClickEquipCard(StampSubmitCard card)
	{
		onClickCard(card.Info.Code, card.Info.Order);
	}

	private void OnClickCloseButton()
	{
		Destroy(gameObject);
	}
}
