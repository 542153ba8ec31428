/// <summary>
/// The kinds of golf ball, numbered as the ball list of the ball's BallChanger: the normal ball, and the
/// strange ball the Ball Change gimmick puts in play for one shot (kind 1).
/// </summary>
public enum BallKind
{
	Normal = 0,
	Strange = 1,
}
