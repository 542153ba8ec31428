/*
 * Holds a fixed set of member card slots filled by list index, and finds a filled card again by
 * player id so it can be reset.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class RealtimeRoomMemberCardRoot : MonoBehaviour
{
    #pragma warning disable 649
    [SerializeField]
    private List<RealtimeRoomMemberCard> cardList;
    #pragma warning restore 649

    public void Add(RealtimePlayer player, int index)
    {
        // Index must be within cardList; the card at that slot is overwritten by the new player.
        this.cardList[index].Init(player);
    }

    public void Remove(int playerId)
    {
        RealtimeRoomMemberCard card;
        if(this.FindCard(out card, playerId))
        {
            card.Reset();
        }
    }

    public void Clear()
    {
        this.cardList.ForEach(card => card.Reset());
    }

    private bool FindCard(out RealtimeRoomMemberCard card, int id)
    {
        // Takes the first card with a matching id; an unknown id yields null, so Remove does
        // nothing.
        card = this.cardList.FirstOrDefault(c => c.PlayerId == id);
        if(card == null) return false;
        return true;
    }
}
