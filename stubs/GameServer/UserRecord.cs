// Stand-in for the game's server (not the real server): one user (one device's account) in its memory.
namespace GameServer
{
	public class UserRecord
	{
		public int Id { get; set; }
		/// <summary>The id the device keeps and logs in with (the answer of /sns/gamelogin).</summary>
		public string LoginId { get; set; }
		public string DeviceUniqueId { get; set; }
		/// <summary>The token of the latest login; null before the first login.</summary>
		public string SessionToken { get; set; }
		/// <summary>Null until the user creates a character.</summary>
		public int? SelectedCharacterId { get; set; }
		public int GachaPoints { get; set; }
		public int Cp { get; set; }
		public int RaidGachaTickets { get; set; }
		public int BoxGachaTickets { get; set; }
		public string InviteCode { get; set; }
		public string TranshipmentCode { get; set; }
		/// <summary>The password saved for moving the account to another device with TranshipmentCode; null until one is saved.</summary>
		public string TranshipmentPassword { get; set; }
	}
}
