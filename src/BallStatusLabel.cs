/*
 * Shows the golf ball's speed, its spin in rpm, the running maximum of each and a sliding ratio in
 * an NGUI label. The text is rebuilt every frame while the label is enabled. Awake looks up the
 * spawned ball once, and Update calls UpdateLabelText, which refills one reused StringBuilder. The
 * maximum values go back to zero when the ball starts moving again after having slept.
 */
using System.Text;
using UnityEngine;

public class BallStatusLabel : MonoBehaviour
{
    private UILabel label;
    private StringBuilder labelText;
    /// <summary>
    /// Assigned by SetUp only if the ball object exists when Awake runs; while it is null the label
    /// shows a warning line.
    /// </summary>
    public BallBehaviour Ball { private get; set; }
    private float maxSpeed, maxRpm;
    private bool isBallSleep = false;		        // フリック直後の最大値リセット用

    void Awake()
    {
        label = GetComponent<UILabel>();
        labelText = new StringBuilder(1000);
        SetUp();
    }

    void Update()
    {
        if (label.enabled)
        {
            UpdateLabelText();
            label.text = labelText.ToString();
        }
    }

    /// チェックボックスの状態が切り替わったらラベルの表示・非表示を変える
    void OnActivate(bool isChecked)
    {
        label.enabled = isChecked;
    }

    /// 不足しているコンポーネントがないかチェックする
    void SetUp()
    {
        GameObject applyTargetObject = GameObject.Find("GolfBall(Clone)");
        if (applyTargetObject)
        {
            Ball = applyTargetObject.GetComponent<BallBehaviour>();
        }
    }

    // 速度、回転数をラベルに表示する
    void UpdateLabelText()
    {
        // Setting Length to zero empties the builder in place, so its 1000-character buffer is
        // reused each frame.
        labelText.Length = 0;
        if (!Ball)
        {
            labelText.AppendLine("Warning: Golf ball not found.");
            return;
        }

        var targetRigidbody = Ball.rigidbody;
        // The maxima reset on the first frame the ball moves after a sleep, so every flick is
        // measured from zero.
        if (isBallSleep && !targetRigidbody.IsSleeping())
        {
            isBallSleep = false;
            maxSpeed = maxRpm = 0;
        }

        float speed = targetRigidbody.velocity.magnitude;
        maxSpeed = Mathf.Max(speed, maxSpeed);
        // Converts rad/s to rpm by dividing by 2π for revolutions per second and multiplying by
        // 60; for example 2π rad/s gives 60 rpm.
        float rpm = targetRigidbody.angularVelocity.magnitude / 2 / Mathf.PI * 60;
        maxRpm = Mathf.Max(rpm, maxRpm);

        float ballLength = Ball.collider.bounds.size.z * Mathf.PI;      // ボールの長さ
        // Surface distance per second from spin is circumference (z size times π) times
        // revolutions per second; for example a 0.04 diameter at 600 rpm gives 0.1257 × 10 ≈ 1.26.
        float length = ballLength * rpm / 60;
        labelText.AppendFormat("Velocity:{0:F1} m/s, max:{1:F1} m/s\n", speed, maxSpeed);
        labelText.AppendFormat("Angular:{0:F1} rpm, max:{1:F1} rpm\n", rpm, maxRpm);
        // Sleeping日ならそれを表示
        if (targetRigidbody.IsSleeping())
        {
            isBallSleep = true;
            labelText.AppendLine("Ball Sleeping...");
        }
        // ボールの滑り率は、Velocity / (ボールの長さ * / 1s の角速度 )で求められる
        // Sleeping中は表示しない
        else if (length > 0)
        {
            labelText.AppendFormat("Ball Sliding Ratio:{0:F2}\n", speed / length);
        }
    }
}
