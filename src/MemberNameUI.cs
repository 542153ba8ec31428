/*
 * Drives a fixed list of on-screen name pins. Add fills a pin by slot index with a player's id and
 * name. SetTransform and UpdateInfo then find the pin by player id, either to attach it to a scene
 * transform or to hide it once that player has holed out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MemberNameUI : MonoBehaviour
{
    [SerializeField]
    private List<MemberNamePin> pinList;

    public void Add(RealtimePlayer player, int index)
    {
        // The index must lie within pinList; the pin keeps this player's UserId for later lookups.
        pinList[index].Init(player.UserId, player.Name);
    }

    public void SetTransform(int playerId, Transform target)
    {
        MemberNamePin pin;
        if(FindPin(out pin, playerId))
        {
            pin.Activate(target);
        }
    }

    public void UpdateInfo(RealtimePlayer player)
    {
        MemberNamePin pin;
        // もしもアクティブにしていたらホールアウトしたときに消え忘れないように
        if(player.IsHoleOut() && FindPin(out pin, player.UserId))
        {
            pin.Hide();
        }
    }

    /// <summary>
    /// Returns the first pin whose PlayerId matches. It returns false, and callers then do nothing,
    /// for an id that no pin holds.
    /// </summary>
    private bool FindPin(out MemberNamePin pin, int id)
    {
        pin = pinList.FirstOrDefault(p => p.PlayerId == id);
        if(pin == null)
        {
            return false;
        }
        return true;
    }
}
