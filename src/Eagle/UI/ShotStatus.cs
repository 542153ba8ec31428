namespace Eagle.UI
{
	/// <summary>
	/// Where the shot gauge was stopped: Power is the power chosen (0 to 1) and Position where the impact
	/// pointer stopped (0 is the centre, -1 and 1 the ends of the impact zone).
	/// </summary>
	public class ShotStatus
	{
		public float Position;
		public float Power;
	}
}
