using UnityEngine;

public static class ColorExtensions
{
	/// <summary>
	/// The colour as six hex digits RRGGBB, the form NGUI's colour markup takes (alpha is left out):
	/// Color.red gives "ff0000".
	/// </summary>
	public static string ToHexString(this Color color)
	{
		Color32 c = color;
		return string.Format("{0:x2}{1:x2}{2:x2}", c.r, c.g, c.b);
	}
}
