/*
 * Holds the state of the stamp equip screen: a catalog of every chat stamp from master data, and
 * the owned stamps plus a placeholder for each empty equip slot. A click toggles selection on a
 * catalog entry or a slot. Once two entries are selected, SwapOrder clears both and moves Orders
 * between them, either exchanging two slots or putting a catalog stamp or an empty placeholder
 * into a slot.
 */
using IxreLix.Network;
using System;
using System.Collections.Generic;
using System.Linq;

public class StampEquipModel
{
    public StampEquipModel(List<StampInfo> stampInfos)
    {
        this.AllStamps = this.AllStampInfos(stampInfos);
        this.AllStamps.Add(new StampInfo());
        // Adds a placeholder for each slot index that no owned stamp occupies, so every index from
        // 0 to MaxEquipStampCount-1 has an entry.
        this.HavingStamps = stampInfos.Concat(this.EquipBlankStampInfos(stampInfos)).ToList();
    }

    public IList<StampInfo> AllStamps { get; private set; }
    private List<StampInfo> HavingStamps { get; set; }
    public IList<StampInfo> OrderedEquipStamps => this.IEquipStamps.OrderBy(s => s.Order).ToList();
    public IEnumerable<StampInfo> IEquipStamps => this.HavingStamps.Where(s => s.Order != null);
    private IEnumerable<StampInfo> ISelectedStamps => this.AllStamps.Concat(this.IEquipStamps).Where(s => s.Selected).ToList();
    public bool IsSelectFilled => this.ISelectedStamps.Count() == 2;
    public int MaxEquipStampCount => StampSubmitPanel.MaxEquipStampCount;
    public int EquipStampCount => this.IEquipStamps.Count(s => s.Code != null);

    private List<StampInfo> AllStampInfos(List<StampInfo> stampInfos)
    {
        return this.IEnumerableStampItemData().Select(item =>
        {
            bool selected = stampInfos.Any(info => info.Code.Value == item.code);

            return new StampInfo(item.code, item.iconPath, selected);
        }).ToList();
    }

    private IEnumerable<ITEM_DATA> IEnumerableStampItemData()
    {
        return MasterDataManager.Instance.Get<ItemTable>().AllChatStamps();
    }

    public List<StampInfo> EquipBlankStampInfos(List<StampInfo> havingStamps)
    {
        var infos = new List<StampInfo>();

        for (int i = 0; i < MaxEquipStampCount; i++)
        {
            // Example: with a maximum of 4 and owned stamps at orders 0 and 2, placeholders are
            // created for 1 and 3.
            bool hasOrder = havingStamps.Any(s => s.Order == i);
            if (!hasOrder)
            {
                infos.Add(new StampInfo(i));
            }
        }

        return infos;
    }

    public List<int?> OrderedEquipStampCodes()
    {
        return this.IEquipStamps.OrderBy(s => s.Order).Select(s => s.Code).ToList();
    }

    public bool SelectOrSwap(int? code, int? order, Action onSelect, Action onSwap)
    {
        if (this.SelectStamp(code, order))
        {
            // SwapOrder clears both selections even when it returns false, in which case onSelect
            // redraws the cleared state.
            if (this.IsSelectFilled && this.SwapOrder())
            {
                onSwap.Invoke();
            }
            else
            {
                onSelect.Invoke();
            }
            return true;
        }
        return false;
    }

    public bool SelectStamp(int? code, int? order)
    {
        StampInfo info;

        if (order != null)
        {
            info = this.IEquipStamps.SingleOrDefault(s => s.Order == order);
        }
        else
        {
            info = this.AllStamps.Single(s => s.Code == code);

            if (!info.Has)
            {
                return false;
            }
            if (!info.Selected)
            {
                // Only one selected entry may lack an Order, so a second catalog pick is refused
                // while one is already selected.
                bool anyBlank = this.ISelectedStamps.Any(s => s.Order == null);
                if (anyBlank)
                {
                    return false;
                }
            }
        }

        // A third selection is refused, but an entry that is already selected can still be
        // deselected.
        bool isFill = this.IsSelectFilled && !info.Selected;
        if (isFill)
        {
            return false;
        }

        info.Selected = !info.Selected;
        return true;
    }

    public bool SwapOrder()
    {
        if (this.IsSelectFilled == false)
        {
            return false;
        }

        // ISelectedStamps returns a list, so twoInfo still holds both entries after their Selected
        // flags are cleared below.
        var twoInfo = this.ISelectedStamps;
        foreach (var info in twoInfo)
        {
            info.Selected = false;
        }

        bool noneBlanck = twoInfo.All(s => s.Order != null);

        if (noneBlanck)
        {
            twoInfo.First().SwapOrder(twoInfo.Last());
            return true;
        }

        bool anyOrder = twoInfo.Any(s => s.Order != null);
        if (anyOrder)
        {
            var equipInfo = twoInfo.Single(s => s.Order != null);
            var allStamp = twoInfo.Single(s => s.Order == null);

            // A Blank catalog entry empties the slot: a new placeholder takes the slot's Order and
            // the equipped stamp calls SwapOrder(null). A slot that is already EquipBlank only
            // swaps with itself.
            if (allStamp.Blank)
            {
                if (equipInfo.EquipBlank)
                {
                    equipInfo.SwapOrder(equipInfo);

                    return true;
                }
                else
                {
                    this.HavingStamps.Add(new StampInfo(equipInfo.Order));

                    equipInfo.SwapOrder(null);
                }
                return true;
            }

            // Otherwise the catalog code is looked up among owned entries, and that entry
            // exchanges Orders with the slot. With no match, nothing moves and false is returned.
            var havingStamp = this.HavingStamps.SingleOrDefault(s => s.Code == allStamp.Code);
            if (havingStamp != null)
            {
                equipInfo.SwapOrder(havingStamp);

                return true;
            }
        }
        return false;
    }
}
