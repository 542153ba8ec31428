/*
 * Records the ball's position during a shot as time-stamped points for later replay. GolfEngine's
 * static shot events drive it. onShoot copies the ball's wind state into the shot record and
 * starts sampling, Update adds a point every 0.2 s and ground contacts add extra points.
 * onShotFinished hands the finished RecordedShot to the record and starts a new one. SetGolfBall
 * must be called before a shot, because every step reads golfBall.
 */
using UnityEngine;

public class ShotRecorder : MonoBehaviour {
    /// <summary>
    /// サンプリングする時間（ms）
    /// </summary>
    const float MS_SAMPLE_TIME = 200;

    /// <summary>記録したショットの情報</summary>
    private RecordedShot recordedShot;
    /// <summary>記録開始の時刻</summary>
    private float recordingStartTime;
    /// <summary>最後に記録した時刻</summary>
    private float lastSample;
    private BallBehaviour golfBall;

    /// <summary>記録しているかどうか</summary>
    public bool IsRecording { get; private set; }

    private void Awake()
    {
        this.recordedShot = new RecordedShot();
		// Subscribes to static events; OnDestroy unsubscribes them.
		GolfEngine.onShoot += OnShoot;
        GolfEngine.onShotFinished += OnShotFinished;
    }

    private void OnDestroy()
    {
        GolfEngine.onShoot -= OnShoot;
        GolfEngine.onShotFinished -= OnShotFinished;
    }

    public void SetGolfBall(BallBehaviour ball) {
        golfBall = ball;
        ball.onTouchGround += OnBallTouchGround;
    }

    private void OnShoot(ShotRecord record)
    {
        // ショット開始時の風の状態を入れておく
        record.WindForceVector = golfBall.WindForce;
        record.WindDirection = golfBall.WindDirection;
        record.WindVelocity = golfBall.WindVelocity;

        this.StartRecording();
    }

    private void OnShotFinished(ShotRecord record)
    {
        // A fresh RecordedShot replaces the one handed to the record, so the next shot does not
        // append to it.
        this.StopRecording();

        // 記録する
        record.PathData = this.recordedShot;

        // 新しく記録し直すので新規に
        this.recordedShot = new RecordedShot();
    }

    /// <summary>
    /// Contacts are recorded only while IsRecording is true.
    /// </summary>
    private void OnBallTouchGround(BallBehaviour ball, Collision coll, bool firstTouch) {
        if (!this.IsRecording) {
            return;
        }

        // 接地まで記録する
        if (firstTouch)
        {
            // 初着地時間の記録
            recordedShot.TimeToLanding = Time.time - recordingStartTime;
        }

        this.RecordShot(golfBall.transform);
        // Resetting lastSample makes the 0.2 s interval restart from the contact.
        lastSample = Time.time;
    }


    private void Update()
    {
        if (!this.IsRecording) {
            return;
        }

        float t = Time.time;
        // MS_SAMPLE_TIME is in milliseconds, so periodic points are at least 0.2 s apart.
        if (t - this.lastSample < (MS_SAMPLE_TIME / 1000f)) {
            return;
        }
        
        this.RecordShot (golfBall.transform);
        this.lastSample = t;
    }

    // 記録開始
    private void StartRecording()
    {
        this.IsRecording = true;
        this.recordingStartTime = Time.time;
        this.RecordShot(golfBall.transform);
        this.lastSample = Time.time;
    }

    // 記録終了
    private void StopRecording()
    {
        this.IsRecording = false;
    }

    // 軌跡データの記録
    private void RecordShot(Transform transform)
    {
        // Times are relative to the start of recording, so the first point is at 0, matching the
        // replay clock in ShotRecordPlayer.
        this.recordedShot.AddPoint(Time.time - this.recordingStartTime, transform.position);
    }
}
