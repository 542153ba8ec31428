/*
 * Toggles a gimmick picker. The first click turns panel clipping off to show the full reel, and
 * the second click reports the centered code through the Setup callback and restores soft
 * clipping.
 */
using System;

using UnityEngine;

public class GimmickDebugUI : MonoBehaviour
{
    [SerializeField] private GimmickDebugScrollView scroll;
    [SerializeField] private UIPanel panel;

    private Action<int> onClick;

    private bool isOpen;

    public void Setup(
        GIMMICK_LOTTERY_DATA lotteryData,
        int current,
        Action<int> onChanged)
    {
        scroll.Setup(lotteryData, current);
        onClick = onChanged;
    }

    public void OnClick()
    {
        if (isOpen)
        {
            // If no callback was given, the selection is not reported, but clipping is still
            // restored.
            if (onClick != null) onClick(scroll.SelectedItemCode());
            panel.clipping = UIDrawCall.Clipping.SoftClip;
        }
        else
        {
            panel.clipping = UIDrawCall.Clipping.None;
        }

        isOpen = !isOpen;
    }
}
