namespace Eagle
{
	/// <summary>
	/// Whether the replay hole-set selection was opened for an event (a tournament) or for plain play.
	/// </summary>
	public static class EventMode
	{
		public enum Category
		{
			None,
			Tournament,
		}

		public static Category Mode { get; set; }
	}
}
