/*
 * Holds fixed colour tables for the gacha screens: a colour for a remaining/total count, and
 * background and label colours looked up by rarity.
 */
using UnityEngine;

public class GachaColor {
    public static readonly Color normal = new Color32(
        0xff, 0xff, 0xff, 0xff);

    public static readonly Color max = new Color32(
        0xff, 0x62, 0x83, 0xff);

    public static readonly Color none = new Color32(
        0x66, 0xef, 0xff, 0xff);

    public static readonly Color[] rarityBG = {
        new Color32(0xff, 0xff, 0xff, 0xff), // dummy
        new Color32(0xff, 0xff, 0xff, 0xff), // N
        new Color32(0x53, 0x2a, 0x65, 0xff), // R
        new Color32(0x8e, 0x1c, 0x41, 0xff), // SR
        new Color32(0x27, 0x33, 0x3c, 0xff), // SSR
        new Color32(0xc3, 0x84, 0x13, 0xff), // UR
    };

    public static readonly Color[] rarityLabel = {
        new Color32(0xff, 0xff, 0xff, 0xff), // dummy
        new Color32(0xff, 0xff, 0xff, 0xff), // N
        new Color32(0xe6, 0xcf, 0xfd, 0xff), // R
        new Color32(0xfe, 0xd2, 0xd0, 0xff), // SR
        new Color32(0xc7, 0xeb, 0xfe, 0xff), // SSR
        new Color32(0xfe, 0xe0, 0x8c, 0xff), // UR            
    };

    /// <summary>
    /// Full is checked before empty, so 0 remaining of 0 returns max. For example, 15 of 15 gives
    /// max, 0 of 15 gives none and 5 of 15 gives normal.
    /// </summary>
    public static Color Get (int remain, int total) {
        if (remain == total) {
            return max;
        }
        if (remain == 0) {
            return none;
        }
        return normal;
    }

    /// <summary>
    /// Rarity r reads entry r - 1, so rarity 3 reads index 2; values outside 1 to 6 throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static Color GetBGColor (int rarity) {
        return rarityBG [rarity - 1];
    }

    public static Color GetLabelColor (int rarity) {
        return rarityLabel [rarity - 1];
    }
}
