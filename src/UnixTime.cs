using System;

/// <summary>
/// Unix time: seconds since 1970-01-01 00:00 UTC.
/// </summary>
public static class UnixTime
{
	private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// A local time is converted to UTC first; a time of unspecified kind is taken as UTC.
	/// </summary>
	public static int ToUnixTime(DateTime dateTime)
	{
		DateTime utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
		return (int)(utc - epoch).TotalSeconds;
	}
}
