// Stand-in for the game's server (not the real server): a hole or stage play a character has started.
namespace GameServer
{
	public class PlaySessionRecord
	{
		/// <summary>The key the start gave; the finish and the give-up name it.</summary>
		public string Key { get; set; }

		/// <summary>The trial event's code (0 for a regular trial stage, unused for a hole or a nightmare stage).</summary>
		public int EventCode { get; set; }

		/// <summary>The trial stage's number, the nightmare stage's code, or the hole's HoleTable code.</summary>
		public int Stage { get; set; }
	}
}
