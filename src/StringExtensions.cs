public static class StringExtensions
{
	/// <summary>
	/// The text on one line: each line break ("\r\n", "\n" or "\r") becomes a space, so "Sky\nCourse"
	/// gives "Sky Course".
	/// </summary>
	public static string NewLineToSpace(this string text)
	{
		return text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
	}
}
