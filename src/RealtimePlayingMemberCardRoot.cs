/*
 * Manages a fixed list of player cards for a realtime round. Start hides cards that still hold
 * PlayerId -1. Add fills a card by slot index and forces it to draw. UpdateInfo and HideCard find
 * a card by user id to refresh its strokes, play points, hole-out and gimmick state, or to hide
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// メンバーカードのルート
/// </summary>
public class RealtimePlayingMemberCardRoot : MonoBehaviour
{
    [SerializeField]
    private List<RealtimePlayingMemberCard> cardList;

    private void Start()
    {
        // The filter is copied to a list so that List.ForEach can run Hide on each match.
        cardList.Where(c => c.PlayerId == -1)
            .ToList()
            .ForEach(c => c.Hide());
    }

    /// <summary>
    /// 追加
    /// </summary>
    /// <param name="player"></param>
    /// <param name="index"> 0～3</param>
    public void Add(RealtimePlayer player, int index, bool isWaiwaiMode = false)
    {
        // The index must lie within cardList; the card keeps this player's UserId for the lookups
        // in UpdateInfo and HideCard.
        cardList[index].Init(player.UserId, player.Name, player.IsMe, player.StrokeCount, player.PlayPoints, isWaiwaiMode);

        // たまに描画されていないカードが発生する
        // 対策でここで描画する
        cardList[index].Drawing();
    }

    public void UpdateInfo(RealtimePlayer player)
    {
        RealtimePlayingMemberCard card;
        if (FindCard(out card, player.UserId))
        {
            card.UpdateInfo(player.StrokeCount, player.PlayPoints, player.IsHoleOut());
            // Gimmick info is applied after the stroke, point and hole-out update.
            card.UpdateGimmickInfo(player.GimmickCodes);
        }
    }

    /// <summary>
    /// 指定ユーザーのカード非表示
    /// </summary>
    /// <param name="player"></param>
    public void HideCard(RealtimePlayer player)
    {
        RealtimePlayingMemberCard card;
        if (FindCard(out card, player.UserId))
        {
            card.Hide();
        }
    }

    /// <summary>
    /// カードを探す
    /// </summary>
    /// <param name="card"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    private bool FindCard(out RealtimePlayingMemberCard card, int id)
    {
        // Takes the first card with a matching id; for an unknown id it returns false and callers
        // change nothing.
        card = cardList.FirstOrDefault(c => c.PlayerId == id);
        if (card == null)
        {
            return false;
        }

        return true;
    }
}
