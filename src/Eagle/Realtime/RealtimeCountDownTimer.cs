/*
 * Counts down a set duration against the Photon server clock. Callers set StartTimeSec and
 * CountDownTimeSec, then call StartTimer. While playing and connected, each Update works out the
 * remaining time as CountDownTimeSec minus the server time elapsed since StartTimeSec. While time
 * is left it reports the remaining seconds every frame through OnUpdateTime. Once the remaining
 * time reaches zero it raises OnTimeUp and stops itself, so that event fires once per start.
 * ClearTimer stops the timer and drops every subscriber.
 */
using System;
using UnityEngine;

namespace Eagle.Realtime
{
    /// <summary>
    /// Realtimeのカウントダウンタイマー
    /// </summary>
    public class RealtimeCountDownTimer : MonoBehaviour
    {
        /// <summary>
        /// 実行中か
        /// </summary>
        public bool IsPlaying { get; private set; }

        /// <summary>
        /// タイマー開始時刻（サーバの現在時刻）
        /// </summary>
        public double StartTimeSec { get; set; }

        /// <summary>
        /// カウントダウン時間（秒）
        /// </summary>
        public double CountDownTimeSec { get; set; }

        /// <summary>
        /// 制限時間終了 = true
        /// </summary>
        public bool IsTimeUp
        {
            get
            {
                // Stays false until StartTimer has run once, even if the remaining time is already
                // zero or less. After that it tracks the clock and stays true after StopTimer.
                return isAlreadyStarted && this.RemainTimeSec() <= 0;
            }
        }

        /// <summary>
        /// 一回スタートしたか
        /// </summary>
        private bool isAlreadyStarted = false;

        /// <summary>
        /// 時間切れで発動
        /// </summary>
        public event Action OnTimeUp;

        /// <summary>
        /// 毎フレーム、表示を更新するため
        /// </summary>
        public event Action<double> OnUpdateTime;

        /// <summary>
        /// 更新処理
        /// </summary>
        private void Update()
        {
            // A server time of exactly 0.0 is skipped, so remaining time is never worked out from
            // it.
            if (!this.IsPlaying || !PhotonNetwork.connected || PhotonNetwork.time == 0.0) return;

            this.UpdateTimer();
        }

        /// <summary>
        /// カウントダウン開始
        /// </summary>
        public void StartTimer()
        {
            this.IsPlaying = true;
            this.isAlreadyStarted = true;
        }

        /// <summary>
        /// タイマーを中断
        /// </summary>
        public void StopTimer()
        {
            this.IsPlaying = false;
        }

        /// <summary>
        /// タイマーのクリア
        /// </summary>
        public void ClearTimer()
        {
            this.StopTimer();

            // Every handler is removed, so subscribers must attach again before the next
            // StartTimer or no events will be raised.
            OnTimeUp = null;
            OnUpdateTime = null;
        }

        /// <summary>
        /// Raises at most one event per frame. Before time is up it raises OnUpdateTime. At time-up
        /// it raises OnTimeUp and clears IsPlaying, which makes Update stop calling here.
        /// </summary>
        private void UpdateTimer()
        {
            // 切断中など、異常値がでるときは−600秒になる。
            if (this.RemainTimeSec() <= -600) return;

            if (this.IsTimeUp)
            {
                if (OnTimeUp != null)
                {
                    OnTimeUp();
                }
                this.IsPlaying = false;
            }
            else
            {
                if (OnUpdateTime != null)
                {
                    // RemainTimeSec reads PhotonNetwork.time again, so the value passed here can
                    // differ slightly from the value checked by IsTimeUp.
                    OnUpdateTime(this.RemainTimeSec());
                }
            }
        }

        /// <summary>
        /// 残り時間(秒)
        /// </summary>
        /// <returns></returns>
        public double RemainTimeSec()
        {
            // Not clamped: with CountDownTimeSec 60, StartTimeSec 1000 and server time 1015 this
            // gives 45, and at server time 1070 it gives -10.
            return this.CountDownTimeSec - this.CurrentTimeSec();
        }

        /// <summary>
        /// 現在のタイム(秒)
        /// </summary>
        /// <returns></returns>
        public double CurrentTimeSec()
        {
            // Seconds elapsed on the server clock since StartTimeSec. This goes negative if
            // StartTimeSec is later than the current server time.
            return PhotonNetwork.time - this.StartTimeSec;
        }
    }
}
