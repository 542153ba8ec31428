/*
 * Adds frame time to CurrentTime while started and exposes the time left until EndTime, which goes
 * negative once EndTime has passed.
 */
using UnityEngine;

public class CountDownTimer : MonoBehaviour
{
	bool timerEnable;

	// タイマーの終了時間
	public float EndTime { get; set; }

	public float CurrentTime { get; private set; }

	public float RemainTime
	{
		get { return EndTime - CurrentTime; }
	}

	public int CurrentTimeMilliseconds
	{
		// 10ms単位まで丸め
		get { return ((int)(CurrentTime * 100.0f)) * 10; }
	}

	void Update()
	{
		if (timerEnable)
		{
			CurrentTime += Time.deltaTime;
		}
	}

	public void StartTimer()
	{
		timerEnable = true;
	}

	public void StopTimer()
	{
		timerEnable = false;
	}
}
