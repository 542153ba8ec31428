/*
 * Connects the stamp equip HUD to StampEquipModel. Opening the window loads the character's
 * stamps, builds a model and fills the HUD. Card clicks go to SelectOrSwap and redraw either the
 * selection or the order, and destroying the HUD saves the ordered slot codes.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;

public class StampEquipPresenter : SingletonMonoBehaviour<StampEquipPresenter>
{
    private StampEquipHUD stampEquipHud;

    private StampEquipModel stampEquipModel;

    public void OpenWindow(Action onClose = null)
    {
        // If a HUD is already open it is resumed instead, so its handlers are not attached a
        // second time.
        if (this.stampEquipHud != null)
        {
            this.stampEquipHud.Resume();
            return;
        }

        this.stampEquipHud = StampEquipHUD.Open();
        this.stampEquipHud.onDestroy += onClose;
        // Saving is subscribed after onClose, so the caller's handler is attached first.
        this.stampEquipHud.onDestroy += this.SaveEquipStamps;

        this.LoadStampList();
    }

    public void LoadStampList()
    {
        StampAPIHelper.LoadStampList(this.OnLoadStampList);
    }

    private void OnLoadStampList(List<StampInfo> stampInfos, int maxExistStampCount)
    {
        // Each load replaces the model, so selections held by the previous model are lost.
        this.stampEquipModel = new StampEquipModel(stampInfos);
        this.stampEquipHud.Setup(
            this.stampEquipModel.AllStamps,
            this.stampEquipModel.OrderedEquipStamps,
            this.stampEquipModel.EquipStampCount,
            this.stampEquipModel.MaxEquipStampCount,
            stampInfos.Count,
            maxExistStampCount,
            this.OnClickCard
        );
    }

    private void OnClickCard(int? code, int? order)
    {
        this.stampEquipModel.SelectOrSwap(code, order, () => this.OnSelect(), () => this.OnSwap());
    }

    private void OnSelect()
    {
        this.stampEquipHud.UpdateSelect(this.stampEquipModel.AllStamps, this.stampEquipModel.OrderedEquipStamps);
    }

    private void OnSwap()
    {
        this.stampEquipHud.UpdateOrder(this.stampEquipModel.OrderedEquipStamps, this.stampEquipModel.EquipStampCount, this.stampEquipModel.MaxEquipStampCount);
    }

    private void SaveEquipStamps()
    {
        StampAPIHelper.SaveStampPosition(this.stampEquipModel.OrderedEquipStampCodes());
    }
}
