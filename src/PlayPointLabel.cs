/*
 * Shows one earned play-point entry: the name, the point value with a "pp" suffix, a parameter
 * icon, and a background sprite and text color. The background and color are both picked from the
 * same point bands. The icon comes from the entry's own IconName when one is set, otherwise from a
 * lookup by parameter type. AnimationFinished passes the end of the label's animation on to the
 * shared PlayPointDirector.
 */
using System.Collections.Generic;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// 獲得PPの表示
/// </summary>
public class PlayPointLabel : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel pointLabel;
    public UISprite paramIcon;
    public UISlicedSprite backgroundSprite;

    /// <summary>
    /// Maps each listed parameter type to a sprite name in the icon atlas. Types not listed here
    /// get no icon.
    /// </summary>
    private static readonly Dictionary<MAIN_PARAMETER, string> paramIconNames = new Dictionary<MAIN_PARAMETER, string>()
    {
        { MAIN_PARAMETER.SKILL_POWER, "icon mana" },
        { MAIN_PARAMETER.POWER, "icon power" },
        { MAIN_PARAMETER.CONTROL, "icon control" },
        { MAIN_PARAMETER.SPIN, "icon spin" },
        { MAIN_PARAMETER.STABILITY, "icon stavirity" },
    };

    public void SetPlayPoint(PlayPoint pp)
    {
        nameLabel.text = pp.Name;
        pointLabel.text = pp.Point + "pp";
        backgroundSprite.spriteName = GetBackgroundSpriteName(pp.Point);
        // GetLabelColor returns a Color32, so it is cast explicitly to Color before being given to
        // both labels.
        nameLabel.color = pointLabel.color = (Color)GetLabelColor(pp.Point); // implicitしたいけど、ねぇ・・・

        SetParamIcon(pp);
    }

    private void SetParamIcon(PlayPoint pp)
    {
        // An explicit icon name on the entry takes precedence over the parameter-type lookup.
        if (!string.IsNullOrEmpty(pp.IconName))
        {
            paramIcon.spriteName = pp.IconName;
            return;
        }

        var type = pp.ParamType;
        var iconName = string.Empty;
        if (paramIconNames.TryGetValue(type, out iconName))
        {
            paramIcon.spriteName = iconName;
        }
        else
        {
            paramIcon.enabled = false;
        }
    }

    /// <summary>
    /// Point bands: 500 and up gives PpBg5, 100–499 gives PpBg4, 1–99 gives PpBg3, exactly 0 gives
    /// PpBg2, and negatives give PpBg1. For example, 120 gives PpBg4.
    /// </summary>
    private string GetBackgroundSpriteName(int point)
    {
        if (point >= 500)
        {
            return "PpBg5";
        }
        if (point >= 100)
        {
            return "PpBg4";
        }
        if (point >= 1)
        {
            return "PpBg3";
        }
        if (point == 0)
        {
            return "PpBg2";
        }
        return "PpBg1";
    }

    /// <summary>
    /// Uses the same bands as GetBackgroundSpriteName, so a given point value always pairs one
    /// background with one text color.
    /// </summary>
    private Color32 GetLabelColor(int point)
    {
        if (point >= 500)
        {
            return new Color32(191, 0, 63, 255);
        }
        if (point >= 100)
        {
            return new Color32(143, 0, 48, 255);
        }
        if (point >= 1)
        {
            return new Color32(16, 102, 2, 255);
        }
        if (point == 0)
        {
            return new Color32(125, 71, 0, 255);
        }
        return new Color32(4, 11, 106, 255);
    }

    public void AnimationFinished()
    {
        PlayPointDirector.instance.AnimationFinished();
    }
}
