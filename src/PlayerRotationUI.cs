/*
 * Turns held direction buttons into per-frame events. Left and right drive rotation, with a speed
 * that starts at rotateInitialSpeed and grows each frame up to rotateMaxSpeed. Up and down move
 * the landing point at a fixed rate. The press handlers only set state; Update then raises
 * onRotation with a signed, frame-scaled amount and onMoveLandingPoint with a frame-scaled
 * distance. Releasing a button, enabling, disabling, SetActive, and a change in vertical-button
 * visibility all clear the state. Awake gives the four button objects to the tutorial state
 * machine when one exists.
 */
using System;
using UnityEngine;

/// <summary>
/// 2指操作の方向指示UI
/// </summary>
public class PlayerRotationUI : MonoBehaviour
{
    /// <summary>
    /// Rotation directions are added together, so holding right and left at once sums to 0 and
    /// stops rotation. The ±3 for up and down is multiplied by landingPointMoveSpeed.
    /// </summary>
    private const int RIGHT = 1;
    private const int LEFT = -1;
    private const int UP = 3;
    private const int DOWN = -3;

    [SerializeField]
    private float rotateAccelerationSpeed;
    [SerializeField]
    private float rotateInitialSpeed;
    [SerializeField]
    private float rotateMaxSpeed;
    [SerializeField]
    private float landingPointMoveSpeed;
    [SerializeField]
    private GameObject upButton;
    [SerializeField]
    private GameObject downButton;
    [SerializeField]
    private GameObject leftButton;
    [SerializeField]
    private GameObject rightButton;

    /// <summary>
    /// rotateDirection is the sum of the held rotate buttons, and landingPointVector holds the
    /// latest up or down press.
    /// </summary>
    private int rotateDirection = 0;
    private float rotateSpeed = 0;
    private int landingPointVector = 0;
    private float landingPointLength = 0;

    public event Action onBeginRotation;
    public event Action onEndRotation;
    public event Action<float> onRotation;
    public event Action<float> onMoveLandingPoint;

    public bool IsRotate
    {
        get { return !(rotateDirection == 0); }
    }

    public bool IsMoveLandingPoint
    {
        get { return !(landingPointVector == 0); }
    }

    private void Awake()
    {
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }
    }

    private void SetFsmVariables()
    {
        var variables = TutorialManager.Instance.Fsm.FsmVariables;

        // These variable names must match the variables defined in the tutorial FSM.
        variables.GetFsmGameObject("leftButton").Value = leftButton;
        variables.GetFsmGameObject("rightButton").Value = rightButton;
        variables.GetFsmGameObject("upButton").Value = upButton;
        variables.GetFsmGameObject("downButton").Value = downButton;

    }

    private void Update()
    {
        if (IsRotate)
        {
            if (onRotation != null)
            {
                // For example, speed 90, direction LEFT (-1) and deltaTime 0.02 send -1.8 for this
                // frame.
                onRotation(rotateSpeed * rotateDirection * Time.deltaTime);
            }
        }

        if (IsMoveLandingPoint)
        {
            if (onMoveLandingPoint != null)
            {
                // landingPointLength is landingPointMoveSpeed × 3 or × -3. With speed 2 and UP
                // this gives 6 per second, scaled here by the frame time.
                onMoveLandingPoint(landingPointLength * Time.deltaTime);
            }
        }

        // Acceleration is added once per frame, not scaled by time, and the result is capped at
        // rotateMaxSpeed. The speed stays 0 whenever Reset has cleared it.
        if (rotateSpeed > 0)
        {
            rotateSpeed += rotateAccelerationSpeed;
            if (rotateSpeed > rotateMaxSpeed)
            {
                rotateSpeed = rotateMaxSpeed;
            }
        }
    }

    private void OnEnable()
    {
        Reset();
    }

    private void OnDisable()
    {
        Reset();
    }

    // ボタンが押されたとき
    public void OnPressRightButton()
    {
        AddRotationDirection(RIGHT);
    }

    public void OnPressLeftButton()
    {
        AddRotationDirection(LEFT);
    }

    public void OnPressUpButton()
    {
        AddLandingPointVector(UP);
    }

    public void OnPressDownButton()
    {
        AddLandingPointVector(DOWN);
    }

    // ボタンが離されたとき
    public void OnReleaseRightButton()
    {
        OnReleaseRotateButton();
    }

    public void OnReleaseLeftButton()
    {
        OnReleaseRotateButton();
    }

    /// <summary>
    /// Releasing up or down clears rotation as well, and does not raise onEndRotation.
    /// </summary>
    public void OnReleaseUpButton()
    {
        Reset();
    }

    public void OnReleaseDownButton()
    {
        Reset();
    }

    // アクセスメソッド
    public void SetActive(bool active)
    {
        this.gameObject.SetActive(active);
        Reset();
    }

    public void SetVerticallyActive(float cameraPos)
    {
        // At or above this camera position the up and down buttons are shown.
        var isActive = cameraPos >= 13.333333f;
        // Held input is cleared only when the visibility actually changes, so presses do not carry
        // over to buttons that appear or disappear.
        if (isActive != upButton.activeSelf)
        {
            Reset();
        }
        upButton.SetActive(isActive);
        downButton.SetActive(isActive);
    }

    private void Reset()
    {
        rotateDirection = 0;
        rotateSpeed = 0;
        landingPointVector = 0;
        landingPointLength = 0;
    }

    // 回転ボタンが離されたときに呼ぶ
    private void OnReleaseRotateButton()
    {
        // The state is cleared before onEndRotation runs, so handlers already see IsRotate as
        // false.
        Reset();

        if (onEndRotation != null)
        {
            onEndRotation();
        }
    }

    private void AddLandingPointVector(int vector)
    {
        // Resetting first means only the latest up or down press counts, and any rotation in
        // progress stops without onEndRotation.
        Reset();
        landingPointVector += vector;
        landingPointLength = landingPointMoveSpeed * landingPointVector;
    }

    private void AddRotationDirection(int direction)
    {
        var oldRotate = IsRotate;
        rotateDirection += direction;

        // The initial speed and onBeginRotation apply only on a change from not rotating to
        // rotating. For example, pressing right while left is held sums to 0 and raises nothing.
        if (!oldRotate && IsRotate)
        {
            rotateSpeed = rotateInitialSpeed;

            if (onBeginRotation != null)
            {
                onBeginRotation();
            }
        }
    }
}
