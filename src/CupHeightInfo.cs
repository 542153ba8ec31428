/*
 * Shows the height difference between two points as an unsigned yard value with an up, down or
 * level icon. Awake caches the label and three sprites, and UpdateCupHeight takes [from, to],
 * converts meters to yards and tints the label to match the shown icon.
 */
using UnityEngine;
using System;

public class CupHeightInfo : MonoBehaviour
{
    private UILabel labelHeight;
    private UISprite spriteArrowUp;
    private UISprite spriteArrowDown;
    private UISprite spriteArrow0;

    void Awake()
    {
        labelHeight = transform.FindChild("Panel/Height Label").GetComponent<UILabel>();
        spriteArrowUp = transform.FindChild("Panel/icon_Uparrow").GetComponent<UISprite>();
        spriteArrowDown = transform.FindChild("Panel/icon_Downarrow").GetComponent<UISprite>();
        spriteArrow0 = transform.FindChild("Panel/icon_+-").GetComponent<UISprite>();
    }

    public void UpdateCupHeight(Vector3[] fromTo)
    {
        // Positive when fromTo[1] is higher than fromTo[0].
        float height = fromTo[1].y - fromTo[0].y;
        double yardHeight = Eagle.Extensions.MeterToYard(height);

        spriteArrowUp.enabled = false;
        spriteArrowDown.enabled = false;
        spriteArrow0.enabled = false;

        labelHeight.text = Math.Abs(yardHeight).ToString("F1") + " y";

        // Rounded like the F1 text so icon and label agree: 0.04 y prints "0.0 y" and picks the
        // level icon, not the up arrow.
        yardHeight = Math.Round(yardHeight, 1);
        if (yardHeight == 0)
        {
            spriteArrow0.enabled = true;
            labelHeight.color = Color.white;
        }
        else if (yardHeight > 0)
        {
            spriteArrowUp.enabled = true;
            labelHeight.color = spriteArrowUp.color;
        }
        else
        {
            spriteArrowDown.enabled = true;
            labelHeight.color = spriteArrowDown.color;
        }
    }
}
