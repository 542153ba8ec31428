/*
 * Each frame, compares the ball-to-cup direction with the shot's facing direction and lights left
 * or right arrow sprites by how far apart they are. Awake caches four arrow sprites under the
 * panel and hides them. Update builds both vectors from Player and passes them to
 * UpdateCupDirection. That method measures the angle between them against two serialized
 * thresholds, and the sign of the cross product's y picks the side.
 */
using UnityEngine;
using System;

// 상단 UI "공을 넣을 방향" 항목
public class CupDirectionInfo : MonoBehaviour
{
    [SerializeField]
    private float arrowAngle1;
    [SerializeField]
    private float arrowAngle2;

    private UISprite spriteArrowRight1;
    private UISprite spriteArrowRight2;
    private UISprite spriteArrowLeft1;
    private UISprite spriteArrowLeft2;

    /// <summary>
    /// Last shot direction handled; because only this is compared, moving the ball or cup alone
    /// leaves the arrows unchanged until the shot direction changes.
    /// </summary>
    private Vector3 beforeDirect;

    public GolfPlayer Player { get; set; }

    void Awake()
    {
        spriteArrowRight1 = transform.FindChild("Cup Pos Panel/icon_arrow_Right1").GetComponent<UISprite>();
        spriteArrowRight2 = transform.FindChild("Cup Pos Panel/icon_arrow_Right2").GetComponent<UISprite>();
        spriteArrowLeft1 = transform.FindChild("Cup Pos Panel/icon_arrow_Left1").GetComponent<UISprite>();
        spriteArrowLeft2 = transform.FindChild("Cup Pos Panel/icon_arrow_Left2").GetComponent<UISprite>();
        UpdateArrowEnable(false, false, false, false);
    }

    void Update()
    {
        if (Player == null) return;

        var toTarget = Player.GolfBall.CupPosition - Player.BallPosition;
        var currentRotation = Player.GolfBall.ShotRotation * Vector3.forward;

        UpdateCupDirection(new Vector3[2] { toTarget, currentRotation });
    }

    private void UpdateArrowEnable(bool left1, bool left2, bool right1, bool right2)
    {
        spriteArrowRight1.enabled = right1;
        spriteArrowRight2.enabled = right2;
        spriteArrowLeft1.enabled = left1;
        spriteArrowLeft2.enabled = left2;
    }

    /// <summary>
    /// True when the absolute remainder of angle by 360 lies in [arrow, 360 - arrow]; with arrow
    /// 10, an angle of 25 gives true and 5 gives false.
    /// </summary>
    private bool IsAngleOver(float angle, float arrow)
    {
        float aAngle = Math.Abs(angle % 360f);
        if ((aAngle < arrow || aAngle > 360f - arrow))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void UpdateCupDirection(Vector3[] posDirect)
    {
        Vector3 fromDirect = posDirect[0];
        Vector3 targetDirect = posDirect[1];

        if (beforeDirect == targetDirect) return;
        beforeDirect = targetDirect;

        // Vector3.Angle is unsigned (0 to 180), so the cross product's y sign supplies left versus
        // right.
        float angle = Vector3.Angle(fromDirect, targetDirect);
        Vector3 cross = Vector3.Cross(fromDirect, targetDirect);

        bool over1 = IsAngleOver(angle, arrowAngle1);
        bool over2 = IsAngleOver(angle, arrowAngle2);

        // With thresholds 5 and 20, an angle of 12 lights one arrow on the chosen side and 25
        // lights both.
        if(!over1)
        {
            UpdateArrowEnable(false, false, false, false);
        }
        else
        {
            if (cross.y > 0)
            {
                UpdateArrowEnable(over1, over2, false, false);
            }
            else
            {
                UpdateArrowEnable(false, false, over1, over2);
            }
        }
    }
}
