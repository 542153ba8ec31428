/*
 * Static checks and dialogs used before a draw: whether the player can pay the draw's cost,
 * whether a box still holds enough items, and what to show when CP runs short.
 */
using System;
using IxreLix.Network;
using Eagle;
using UnityEngine;

public class GachaExecute {
    public static bool EnoughMoney(GACHA_DRAW_TYPE_DATA data)
	{
        var manager = WebAPIManager.GetInstance();
        // Each cost type compares its cost against its own balance; any other type is logged and
        // counts as not affordable.
        switch(data.cost_type) {
        case GACHA_COST_TYPE.FREE: return manager.UserInfo.GachaPoints >= data.cost_value;
		case GACHA_COST_TYPE.CP: return manager.UserInfo.Cp >= data.cost_value;
        case GACHA_COST_TYPE.TICKET: return manager.UserInfo.RaidGachaTickets >= data.cost_value;
        case GACHA_COST_TYPE.BOX_TICKET: return manager.UserInfo.BoxGachaTickets >= data.cost_value;
		}
		Debug.Log ("Unknown Cost Type!");
		return false;
	}

    /// <summary>
    /// Non-box gachas always pass. A box passes only while the draw fits: a 10-draw with 7 items
    /// left fails, and with 10 left it passes.
    /// </summary>
    public static bool EnoughBoxGachaItem(GACHA_DATA gacha, GACHA_DRAW_TYPE_DATA data, int boxContentsItemNum) {
        if (gacha.gacha_type != (int)GACHA_TYPES.BOX) {
            return true;
        }

        if (data.draw_count <= boxContentsItemNum) {
            return true;
        }

        return false;
    }

    public static void OpenNotEnoughMoneyDialog() {
        // Without the CpShop feature, the dialog offers no route to the shop.
        if (!EnabledFeatures.Instance.IsFeatureEnabled("CpShop")) {
            OpenNotEnoughMoneyNoShopDialog();
            return;
        }

        var dialog = YesNoDialogPanel.Open(
            TextManager.GetString ("NOT_ENOUGH_CP_TITLE"),
            TextManager.GetString ("NOT_ENOUGH_CP_MESSAGE"), () => {
				SceneSelector.LoadItemShop (ShopHUD.Mode.CPShop, null);
			}, null
		);

		dialog.RightButtonText = TextManager.GetString ("NOT_ENOUGH_CP_YES_BUTTON");
		dialog.LeftButtonText = TextManager.GetString ("NOT_ENOUGH_CP_NO_BUTTON");
    }

    private static void OpenNotEnoughMoneyNoShopDialog() {
        var dialog = YesNoDialogPanel.Open(
            TextManager.GetString("NOT_ENOUGH_CP_TITLE"),
            TextManager.GetString("NOT_ENOUGH_CP_NO_SHOP_MESSAGE"), null, null
        );
        dialog.Type = YesNoDialogPanel.DIALOG_TYPE.YES_ONLY;
    }
}
