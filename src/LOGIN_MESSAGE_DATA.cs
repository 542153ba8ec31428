using System;

/// <summary>
/// A message shown in a dialog after login (LoginMessage) while the present time lies in
/// [start_at, end_at).
/// </summary>
[Serializable]
public class LOGIN_MESSAGE_DATA : DATA
{
	public string title;
	public string message;
	public DateTime start_at;
	public DateTime end_at;
}
