using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The chat's stamp picker: a card for each stamp the player has put in a chat slot, in slot order.
/// Tapping a card hands its stamp to the callback given with the list.
/// </summary>
public class StampSubmitPanel : MonoBehaviour
{
    /// <summary>
    /// The number of chat stamp slots (slot orders 0 to MaxEquipStampCount - 1).
    /// </summary>
    public const int MaxEquipStampCount = 8;

    [SerializeField] private StampSubmitCard stampSubmitCardPrefab;
    [SerializeField] private UIGrid grid;

    private List<StampSubmitCard> cards = new List<StampSubmitCard>();

    /// <summary>
    /// Replaces the cards. Stamps outside the chat slots (no Order) get no card.
    /// </summary>
    public void SetStampList(IList<StampInfo> stampList, Action<StampInfo> onSelected)
    {
        foreach (StampSubmitCard card in cards)
        {
            Destroy(card.gameObject);
        }
        cards.Clear();

        foreach (StampInfo stamp in stampList.Where(s => s.Code.HasValue && s.Order.HasValue).OrderBy(s => s.Order.Value).Take(MaxEquipStampCount))
        {
            StampSubmitCard card = NGUITools.AddChild(grid.gameObject, stampSubmitCardPrefab.gameObject).GetComponent<StampSubmitCard>();
            card.SetStampItemData(stamp);
            card.OnClickCard += c => onSelected(c.Info);
            cards.Add(card);
        }
        grid.repositionNow = true;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
