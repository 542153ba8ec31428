using UnityEngine;

/// <summary>
/// The spin the player flicks onto a flying ball: one of eight directions (up is top spin, down back
/// spin, sideways a curve) and a power.
/// </summary>
public interface IBallSpin
{
	Vector2 SpinDir { get; }

	int SpinPower { get; }
}
