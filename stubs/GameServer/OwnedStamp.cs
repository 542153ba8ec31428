// Stand-in for the game's server (not the real server): a chat stamp a character owns.
namespace GameServer
{
	public class OwnedStamp
	{
		public OwnedStamp(int code, int? order)
		{
			this.Code = code;
			this.Order = order;
		}

		/// <summary>The stamp's item code (ItemTable code, itemType 4).</summary>
		public int Code { get; set; }

		/// <summary>The slot the stamp is equipped in (0, 1, ...), or null when not equipped.</summary>
		public int? Order { get; set; }
	}
}
