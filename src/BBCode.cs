/// <summary>
/// NGUI's markup for label texts: BBCode.AppendCode("b", "Ann") gives "[b]Ann[/b]", and
/// AppendColorCode("ff0000", text) colours text red up to the closing "[-]".
/// </summary>
public static class BBCode
{
	public static string AppendCode(string code, string text)
	{
		return string.Format("[{0}]{1}[/{0}]", code, text);
	}

	/// <summary>
	/// colorCode is the colour as RRGGBB hex digits (Color.ToHexString).
	/// </summary>
	public static string AppendColorCode(string colorCode, string text)
	{
		return string.Format("[{0}]{1}[-]", colorCode, text);
	}
}
