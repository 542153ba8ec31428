using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map of the whole hole (the course bundle's "HoleMiniMap"): the player's ball and the cup marked on
/// it, and in a realtime battle every member's ball. World positions are mapped from the course rectangle
/// (worldMin..worldMax on X and Z) onto the map's size. It is shown while the player's camera is on.
/// </summary>
public class HoleMiniMap : MonoBehaviour
{
	[SerializeField]
	private Transform ballMarker;
	[SerializeField]
	private Transform cupMarker;
	[SerializeField]
	private GameObject realtimeBallPrefab;
	[SerializeField]
	private Vector2 worldMin = new Vector2(-100f, -100f);
	[SerializeField]
	private Vector2 worldMax = new Vector2(100f, 500f);
	[SerializeField]
	private Vector2 mapSize = new Vector2(200f, 400f);

	private readonly Dictionary<int, RealtimeHoleMiniMapBall> realtimeBalls = new Dictionary<int, RealtimeHoleMiniMapBall>();

	private static readonly Color[] realtimeBallColors = { new Color(1f, 0f, 0f), new Color(0f, 0f, 1f), new Color(1f, 0.92f, 0.016f), new Color(0f, 1f, 0f) };

	public GolfPlayer Player { get; set; }

	private void Update()
	{
		cupMarker.localPosition = ConvertToMapPosition(GolfCourse.CupPosition);
		if (Player != null)
		{
			ballMarker.localPosition = ConvertToMapPosition(Player.BallPosition);
		}
	}

	/// <summary>A course position on the map (the map's centre is the course rectangle's).</summary>
	public Vector3 ConvertToMapPosition(Vector3 position)
	{
		float x = Mathf.Clamp01((position.x - worldMin.x) / (worldMax.x - worldMin.x)) - 0.5f;
		float y = Mathf.Clamp01((position.z - worldMin.y) / (worldMax.y - worldMin.y)) - 0.5f;
		return new Vector3(x * mapSize.x, y * mapSize.y, 0f);
	}

	public void OnCameraChanged(CameraSelector.CameraMode mode)
	{
		gameObject.SetActive(mode == CameraSelector.CameraMode.PlayerAddress || mode == CameraSelector.CameraMode.PlayerPutting);
	}

	/// <summary>A member's ball marker in the member's slot colour; it shows once the ball is known.</summary>
	public void AddRealtimeBall(RealtimePlayer player, int index)
	{
		RealtimeHoleMiniMapBall ball = NGUITools.AddChild(gameObject, realtimeBallPrefab).GetComponent<RealtimeHoleMiniMapBall>();
		ball.SetColor(realtimeBallColors[index % realtimeBallColors.Length]);
		ball.gameObject.SetActive(false);
		realtimeBalls[player.UserId] = ball;
	}

	public void ActivateBall(int playerId, Transform target)
	{
		RealtimeHoleMiniMapBall ball;
		if (realtimeBalls.TryGetValue(playerId, out ball))
		{
			ball.Init(target, this);
		}
	}
}
