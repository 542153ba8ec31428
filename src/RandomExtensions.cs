using System.Text;

public static class RandomExtensions
{
	/// <summary>
	/// A string of length random decimal digits, each 0-9, leading zeros kept: 4 gives e.g. "0392".
	/// </summary>
	public static string GenerateRandomNumbersString(this System.Random random, int length)
	{
		StringBuilder sb = new StringBuilder(length);
		for (int i = 0; i < length; i++)
		{
			sb.Append(random.Next(0, 10));
		}
		return sb.ToString();
	}
}
