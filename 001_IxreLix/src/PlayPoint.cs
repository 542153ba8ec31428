using System.Globalization;

/// <summary>
/// プレイポイント: points earned during a hole.
/// </summary>
public class PlayPoint
{
	public int Point { get; private set; }

	/// <summary>The value rounded to one decimal as "F1" shows it, e.g. 249.96 gives 250.0.</summary>
	public static float RoundAsStringF1(float value)
	{
		return float.Parse(value.ToString("F1", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
	}
}
