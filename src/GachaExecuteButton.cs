/*
 * Controls one draw option of a gacha entry. It resolves its draw type from the character's gender
 * and greys itself when the box holds too few items or the player cannot pay. On a valid click it
 * sends ExecuteGacha upwards to the owning Gacha, which feeds it box counts through
 * SetBoxGachaParam and resets it through OnResetGacha.
 */
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using UnityEngine;

public class GachaExecuteButton : MonoBehaviour {
    [SerializeField]
    private int gachaDrawTypeCodeMale;

	[SerializeField]
	private int gachaDrawTypeCodeFemale;

    [SerializeField]
    private UILabel costLabel;

    [SerializeField]
    private UILabel drawCountLabel;

    /// <summary>
    /// Stays 0 until the first SetBoxGachaParam, so a box draw looks disabled and refuses clicks
    /// until the box status arrives.
    /// </summary>
    private int boxGachaContaintsItemSum;

    private readonly Color32 disableColor = new Color32(
        0x57, 0x57, 0x57, 0xff);

    private bool colorDisabled;

    private GACHA_DRAW_TYPE_DATA data;
    private GACHA_DATA gacha;

    private void Start() {
        var gachaDrawType = WebAPIManager.GetInstance().CharacterInfo.Gender == (int)GENDER.MALE ? gachaDrawTypeCodeMale : gachaDrawTypeCodeFemale;
		data = MasterDataManager.Instance.Get<GachaDrawTypeTable> ().Get (gachaDrawType);
        gacha = MasterDataManager.Instance.Get<GachaTable>().Get(data.master_gacha_code);
        OnBoxGachaStatusUpdate();
        UpdateDrawableCount();
    }

    public void OnBoxGachaStatusUpdate() {
        // On the first activation OnEnable runs before Start, while data is still null, so this
        // returns early and Start repeats the update.
        if (gacha == null || data == null || !gameObject.activeInHierarchy) {
            return;
        }

        if (!GachaExecute.EnoughBoxGachaItem(gacha, data, boxGachaContaintsItemSum)) {
            ColorDisable();
        } else {
            ColorEnable();
        }

        // The cost check can only add grey; CP draws stay coloured so that a click can still offer
        // the shop dialog.
        if (!GachaExecute.EnoughMoney(data) && data.cost_type != GACHA_COST_TYPE.CP) {
            ColorDisable();
        }
    }

    private void OnClick() {

        if (!GachaExecute.EnoughBoxGachaItem(gacha, data, boxGachaContaintsItemSum)) {
            return;
        }

        if (!GachaExecute.EnoughMoney(data)) {
            // Only a CP shortfall opens a dialog; other currencies fail silently.
            if (data.cost_type == GACHA_COST_TYPE.CP)
            {
                GachaExecute.OpenNotEnoughMoneyDialog();
            }
            return;
        }

        SendMessageUpwards("ExecuteGacha", data);
    }

    void OnEnable() {
        OnBoxGachaStatusUpdate();
        UpdateDrawableCount();
    }

    public void SetBoxGachaParam(List<int> boxContentsNum) {
        boxGachaContaintsItemSum = boxContentsNum.Sum();
        OnBoxGachaStatusUpdate();
    }

    public void OnResetGacha() {
        if (data == null) {
            return;
        }
        boxGachaContaintsItemSum = data.draw_count;
    }

    private void ColorEnable() {
        if (!colorDisabled) {
            return;
        }
        colorDisabled = false;

        foreach (var i in GetComponentsInChildren<UIWidget>()) {
            var alpha = i.alpha;
            i.color = Color.white;
            i.alpha = alpha;
        }
    }

    private void ColorDisable() {
        if (colorDisabled) {
            return;
        }
        colorDisabled = true;

        foreach (var i in GetComponentsInChildren<UIWidget>()) {
            // Multiplying keeps each widget's alpha because the grey's alpha byte is 0xff;
            // ColorEnable instead sets white and restores the saved alpha.
            i.color *= disableColor;
        }
    }

    private void UpdateDrawableCount() {
        if (drawCountLabel == null || costLabel == null || data == null) {
            return;
        }

        if (data.cost_type == GACHA_COST_TYPE.FREE) {

            // Free draws show how many draws the points cover, capped at the draw count. For
            // example, 250 points with a cost of 100 and a draw count of 10 give 2 draws and a
            // cost of 200. When the result is 0, the labels keep their current text.
            var drawableCount = WebAPIManager.GetInstance().UserInfo.GachaPoints / data.cost_value;
            drawableCount = drawableCount > data.draw_count ? data.draw_count : drawableCount;

            if (drawableCount > 0) {
                drawCountLabel.text = drawableCount.ToString();
                costLabel.text = (data.cost_value * drawableCount).ToString();

            }
        }
    }

}
