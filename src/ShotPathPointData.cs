/*
 * Holds a shot target's priority, position and range and decides whether a shot from an origin can
 * reach it. Reachability combines a horizontal distance limit with Unity linecasts against the
 * Ground and Obstacle layers. One short line is cast near the origin, then five parallel lines
 * spread around a raised offset, and enough of them must be unobstructed.
 */
using System;
using UnityEngine;

/// <summary>
/// ショット目標地点のデータクラス
/// </summary>
public class ShotPathPointData
{
	public ShotPathPointData(int priority, Vector3 position, float range)
	{
		Priority = priority;
		Position = position;
		Range = range;
	}

	#region 到達判定用の当たり判定パラメータ

	/// <summary>
	/// 当たり判定の対象レイヤー
	/// 地面と障害物のレイヤーにだけ線を通していく
	/// </summary>
	private static readonly int hitTestLayerMask = LayerMask.GetMask(new string[]{ "Ground", "Obstacle"});

	/// <summary>
	/// IsReachable needs at least this many of its five offset paths to be clear.
	/// </summary>
	private static readonly int hitTestPassValue = 2;

	private static readonly Vector3 hitTestOffset = new Vector3( 0.0f, 21.0f,  5.0f);

	private static readonly float hitTestSpread = 7.0f;

	private static readonly float hitTestLengthRatio = 0.9f;

	private static readonly Vector3 hitTestOriginLine = new Vector3(0.0f, 10.0f, 10.0f);

	#endregion

	/// <summary>
	/// 目標地点の優先度
	/// </summary>
	public int Priority { get; set; }

	/// <summary>
	/// 目標地点の位置
	/// </summary>
	public Vector3 Position { get; set; }

	/// <summary>
	/// 目標地点の範囲
	/// </summary>
	public float Range { get; set; }

	/// <summary>
	/// 指定位置から指定距離内で到達可能か
	/// </summary>
	/// <param name="origin">ショット開始位置</param>
	/// <param name="distance">ショット距離</param>
	/// <returns></returns>
	public bool IsReachable(Vector3 origin, float distance)
	{
		// The horizontal distance must be within the shot distance plus the point's range;
		// distance 200 and Range 10 allow up to 210. A blocked line from the origin to a point 10
		// up and 10 ahead toward the target rejects at once.
		float range = distance + Range;
		float sqrRange = range * range;
		Vector3 dir = Position - origin;
		dir.y = 0;
		if (dir.sqrMagnitude > sqrRange)
		{
			return false;
		}
		if (HitTestFromOrigin(origin, dir))
		{
			return false;
		}

		int hitTestValue = 0;
		hitTestValue += HitTestPath(origin, dir, hitTestOffset);
		hitTestValue += HitTestPath(origin, dir, hitTestOffset + new Vector3(hitTestSpread, 0.0f, 0.0f));
		hitTestValue += HitTestPath(origin, dir, hitTestOffset + new Vector3(-hitTestSpread, 0.0f, 0.0f));
		hitTestValue += HitTestPath(origin, dir, hitTestOffset + new Vector3(0.0f, hitTestSpread, 0.0f));
		hitTestValue += HitTestPath(origin, dir, hitTestOffset + new Vector3(0.0f, -hitTestSpread, 0.0f));
		return hitTestValue >= hitTestPassValue;
	}

	/// <summary>
	/// 開始位置から目標方向の前上方へ伸ばした線分が遮られているか判定する
	/// </summary>
	/// <param name="origin"></param>
	/// <param name="dir"></param>
	/// <returns></returns>
	private bool HitTestFromOrigin(Vector3 origin, Vector3 dir)
	{
		// 向きをあわせて線分の端点を求める
		Vector3 end = origin + Quaternion.FromToRotation(Vector3.forward, dir) * hitTestOriginLine;
		// 当たり判定があるか調べる
		return Physics.Linecast(origin, end, hitTestLayerMask);
	}

	/// <summary>
	/// オフセットした位置から目標方向への線分が遮られていなければ1、遮られていれば0を返す
	/// </summary>
	private int HitTestPath(Vector3 origin, Vector3 dir, Vector3 offset)
	{
		// プレイヤーの向きと到達するべき距離に合わせて線分の端点を求める
		Vector3 start = origin + Quaternion.FromToRotation(Vector3.forward, dir) * offset;
		// Each path starts at its offset rotated to face the target and runs 0.9 of the horizontal
		// vector toward it.
		Vector3 end = start + hitTestLengthRatio * dir;

		// 当たり判定があるか調べる
		bool hit = Physics.Linecast(start, end, hitTestLayerMask);
		return hit ? 0 : 1;
	}
}
