/*
 * Replays a recorded shot by moving the ball along the stored path points in step with elapsed
 * time, with physics switched off. Play starts two coroutines. PlayStart interpolates between
 * points and ends by syncing the ball's final state into the record, while
 * WaitBallFirstTouchGround marks the first landing once the recorded landing time has passed. Skip
 * moves playIndex and skipTime, which PlayStart reads every frame, so playback jumps to about two
 * seconds before the end of the record.
 */
using UnityEngine;
using System.Collections;

public class ShotRecordPlayer : MonoBehaviour {
    /// <summary>スキップ可能な終了前のプレイ時間（秒）</summary>
    public const float SKIP_REMAIN_END_TIME = 2f;

	/// <summary>playIndexは終点</summary>
    private int playIndex;
    /// <summary>プレイ開始時刻</summary>
    private float startTime;
    /// <summary>スキップ時間（秒）</summary>
    private float skipTime;
    private ShotRecord record;
	/// <summary> ボールが地面にバウンドした時に呼ばれるコールバック。</summary>
    private System.Action onBallFirstTouchGround;

    /// <summary>プレイ中かどうか</summary>
    public bool IsPlaying { get; private set; }
    /// <summary>スキップ中かどうか</summary>
    public bool IsSkipping { get; private set; }
    /// <summary>スキップが行えるか</summary>
    public bool IsSkippable() { return IsPlaying && !IsSkipping; }
	/// <summary> これから試合を再生するボール。</summary>
    public BallBehaviour Ball { get; private set; }
	
    public void Play(BallBehaviour ball, ShotRecord rec, System.Action onFinished, System.Action onBallFirstTouchGround)
    {
        this.playIndex = 0;
        this.startTime = Time.time;
        this.skipTime = 0;
        this.IsPlaying = true;
        this.IsSkipping = false;
        this.record = rec;
        this.Ball = ball;
        this.onBallFirstTouchGround = onBallFirstTouchGround;

		// Runs after the last point is reached. The ground type and the distances are exchanged
		// before IsPlaying drops, so onFinished already sees the final values.
		StartCoroutine(PlayStart(() => {
			//最後の状態に合わせる
			Ball.GroundType = record.GroundType;
			record.ShotDistance = Ball.ShotDistance;
			record.RemainDistance = Ball.RemainDistance;
							
			IsPlaying = false;
			if (onFinished != null) {
				onFinished ();
			}
			
		//──────────────────────・
		// 入ったら音出す
		//──────────────────────・
				if( Ball.GroundType == GroundType.Cup ){
					Sounds.SE.CupIn.Play(1f);
				}
		}));
		// Started by name so that Skip can stop it with StopCoroutine using the same string.
		StartCoroutine("WaitBallFirstTouchGround", record.PathData.TimeToLanding);
		
		
	}

    /// <summary>
    /// スキップ実行
    /// </summary>
    public void Skip()
    {
        if (!IsSkippable())
        {
            return;
        }

        // レコード終了時間から更に移動可能時間が SKIP_REMAIN_END_TIME 秒になるところを検索
        var skipEndIndex = record.PathData.GetLastTimeIndex (SKIP_REMAIN_END_TIME);

        // When less than the skip window remains, the target index lies behind the current point
        // and nothing is skipped.
        if (skipEndIndex < playIndex) {
            return;
        }
		IsSkipping = true;

        playIndex = skipEndIndex;
		// This offset makes the replay clock equal the target point's time. With that point at 8.0
		// s and 3.0 s elapsed, skipTime is 5.0, so PlayStart's clock reads 8.0 and its current
		// segment ends on the next check.
		skipTime = record.PathData.PointList[playIndex].time - (Time.time - startTime);
		
		// 残りのスキップ時間
		float remainTime_ = record.PathData.TimeToLanding - record.PathData.PointList[playIndex].time;
		
		// 地面に着地コルーチンは即止める
		StopCoroutine("WaitBallFirstTouchGround");
        // A TimeToLanding of 0 means no landing time was recorded, so no landing is rescheduled.
        if (!Ball.IsTouchGround && record.PathData.TimeToLanding > 0) {
            // スキップしてて、ボールが着地前でした場合は強制的に着地
            StartCoroutine("WaitBallFirstTouchGround", remainTime_);
        }
    }

    /// <summary>
    /// ボールが初めて地面に接触するまで一定時間待つ
    /// </summary>
	private IEnumerator WaitBallFirstTouchGround(float waitTime)
	{
		// Ends without marking the ball grounded or firing any callback.
		if (waitTime == 0)
			{
				
				yield break;
			}
		yield return new WaitForSeconds(waitTime);
		Ball.IsTouchGround = true;
		GroundType groundType = Ball.CalcGroundType();
		if ( GroundTypeHelper.IsWaterBunkerGround (groundType) == false){
			Sounds.SE.TouchGround (groundType).Play(1f);
		}
		OnBallFirstTouchGround();
		
	}

    private void OnBallFirstTouchGround()
    {
        // DontRequireReceiver stops this from logging an error when the main camera has no
        // TouchGround method.
        Camera.main.SendMessage("TouchGround", SendMessageOptions.DontRequireReceiver);
        if (this.onBallFirstTouchGround != null) {
            onBallFirstTouchGround();       // ボール初着地時に呼ばれるコールバック関数を呼ぶ
        }
    }

    private IEnumerator PlayStart(System.Action onFinished)
    {
        Ball.IsShotActive = true;
        // A putt starts on the ground, which also sets UpdateBallSpin's rotation sign from the
        // first frame.
        Ball.IsTouchGround = GolfClub.IsPutter(record.GolfClub);
        // While it is kinematic and disabled, the ball moves only through the position assignments
        // in this coroutine.
        Ball.rigidbody.isKinematic = true;
        Ball.enabled = false;

        playIndex = 0;
        while (playIndex < record.PathData.PointList.Count - 1 )
        {
            // 現在時刻を見て、With points の位置更新する
            RecordedShot.TimePoint beforePoint = record.PathData.PointList[playIndex];
            RecordedShot.TimePoint nextPoint = record.PathData.PointList[playIndex + 1];

            Ball.transform.position = beforePoint.point;
            Vector3 prevPosition = beforePoint.point;

            while ( skipTime + Time.time - startTime <= nextPoint.time )
            {
                float samplingDiff = nextPoint.time - beforePoint.time;
                // t is the fraction of the segment that has elapsed. Points at 1.0 s and 1.2 s
                // with the clock at 1.15 s give t = 1 - 0.05 / 0.2 = 0.75.
                float t = 1 - (nextPoint.time -(skipTime + Time.time - startTime)) / samplingDiff;
                Vector3 position = Vector3.Lerp(beforePoint.point, nextPoint.point, t);

                Ball.transform.position = position;
                UpdateBallSpin(position - prevPosition);

                yield return 0;

                prevPosition = position;
            }

            // Snaps the ball to the exact recorded point before the next segment starts.
            Ball.transform.position = nextPoint.point;

            playIndex++;
        }

        // 終了処理
        yield return 0;

        Ball.IsShotActive = false;

        if (onFinished != null) {
            onFinished();
        }
    }

    /// <summary>
    /// with pathの回転を更新する
    /// </summary>
    /// <param name="diff">With pointsの座標差分（＝移動方向と大きさ）</param>
    private void UpdateBallSpin(Vector3 diff)
    {
        if (diff == Vector3.zero) {
            return;
        }

        float moveScale = diff.magnitude;       // 移動量としてのスカラー値に変換

        // 球の表面が進んだ距離は、球の円周と球が回転している割合から計算できる
        // 1回転（360度）したときに進む距離（円周）を1とした時の現在進んでいる割合
        float ratio = 1 / Ball.BallRadius * Mathf.Rad2Deg;
        float angle = moveScale * ratio;
        // The rotation reverses while the ball is in the air.
        angle = angle * (Ball.IsTouchGround ? 1 : -1);

        // 回転軸ベクトルを求める 進行方向に垂直かつ地面と平行なベクトル上丁取ることを利用
        Vector3 axis = Vector3.Cross(Vector3.up, diff);
        Ball.transform.Rotate(axis, angle, Space.World);
    }
}
