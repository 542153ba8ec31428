/*
 * Holds the player's golf clubs as an IList wrapper over a private List. SetupClubSet builds the
 * set from every GolfClubParam asset loaded from the Resources path "GolfClubParams". It first
 * attaches each param's shot-distance info from ShotDistanceInfoManager, then wraps each param as
 * a GolfClub with the given power, then sorts the set by club enum. GetList filters the clubs by
 * category, and Get finds one club by its enum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClubSet : IList<GolfClub>
{
    private List<GolfClub> clubSet = new List<GolfClub>();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public GolfClub this[int index]
    {
        set { clubSet[index] = value; }
        get { return clubSet[index]; }
    }

    public IEnumerator<GolfClub> GetEnumerator()
    {
        int index = 0;

        // Count is re-read on every step, so adding or removing clubs during enumeration changes
        // how far it runs instead of throwing, unlike List's own enumerator.
        while (index < clubSet.Count)
        {
            yield return clubSet[index];
            index = index + 1;
        }
    }


    public static ClubSet SetupClubSet(int powerParam)
    {
        UnityEngine.Object[] objects = Resources.LoadAll("GolfClubParams", typeof(GolfClubParam));
        List<GolfClubParam> paramSet = Enumerable.Cast<GolfClubParam>(objects).ToList();

        ShotDistanceInfoManager shotDistanceInfoManager = ShotDistanceInfoManager.Instance;
        // Distance info is attached to the shared params before any GolfClub is constructed from
        // them.
        paramSet.ForEach(golfClubParam => golfClubParam.shotDistanceClubInfoList = shotDistanceInfoManager.GetInfoByClub(golfClubParam.GetClubEnum()));

        ClubSet clubSet = new ClubSet();
        paramSet.ForEach(delegate(GolfClubParam p) { clubSet.Add(new GolfClub(p, powerParam)); });
        // Sorting after all adds gives callers clubs in ascending enum order regardless of asset
        // load order.
        clubSet.Sort();

        return clubSet;
    }

    #region IList and ICollection Implementation
    public bool IsReadOnly { get { return false; } }
    public int Count { get { return clubSet.Count; } }

    public int IndexOf(GolfClub c)
    {
        return clubSet.IndexOf(c);
    }
    public bool Contains(GolfClub c)
    {
        return clubSet.Contains(c);
    }
    public void Add(GolfClub c)
    {
        clubSet.Add(c);
    }
    public void Insert(int index, GolfClub c)
    {
        clubSet.Insert(index, c);
    }
    public void CopyTo(GolfClub[] clubs, int index)
    {
        clubSet.CopyTo(clubs, index);
    }
    public bool Remove(GolfClub c)
    {
        return clubSet.Remove(c);
    }
    public void RemoveAt(int index)
    {
        clubSet.RemoveAt(index);
    }
    public void Clear()
    {
        clubSet.Clear();
    }
    #endregion

    public void Sort()
    {
        // Orders clubs ascending by Club enum value.
        clubSet.Sort(delegate(GolfClub x, GolfClub y) { return (x.Club < y.Club) ? -1 : 1; });
    }
    /// <summary>
    /// 引数の条件に従ったクラブセットを返す
    /// </summary>
    public List<GolfClub> GetList(bool excludePutter, bool excludeWood, bool excludeIron, bool excludeWedge)
    {
        // Keeps a club unless it is in an excluded category. For example, with only excludeWood
        // true, woods are dropped and putters, irons and wedges remain. A club that none of the
        // four checks matches is always kept.
        return clubSet.FindAll(x => !((x.IsPutter() && excludePutter) || (x.IsWood() && excludeWood) || (x.IsIron() && excludeIron) || (x.IsWedge() && excludeWedge)));
    }
    public GolfClub Get(GolfClubEnum club)
    {
        // First throws InvalidOperationException when no club in the set has this enum.
        return this.Where(c => c.Club == club).First();
    }
}
