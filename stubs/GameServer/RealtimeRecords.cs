// Stand-in for the game's server (not the real server): what it keeps of realtime battles (in memory
// only): the battles it started, the activities and the chat lines the clients reported.
using System.Collections.Generic;

namespace GameServer
{
	public class RealtimeRecords
	{
		private int nextBattleId = 1;

		public RealtimeRecords()
		{
			this.Battles = new Dictionary<int, RealtimeBattleRecord>();
			this.Activities = new List<RealtimeLogRecord>();
			this.ChatLogs = new List<RealtimeLogRecord>();
		}

		public Dictionary<int, RealtimeBattleRecord> Battles { get; private set; }

		/// <summary>Every saved activity: its type, e.g. "JOIN_LOBBY", in Kind.</summary>
		public List<RealtimeLogRecord> Activities { get; private set; }

		/// <summary>Every saved chat line: "text" or "stamp" in Kind.</summary>
		public List<RealtimeLogRecord> ChatLogs { get; private set; }

		public RealtimeBattleRecord StartBattle(string roomName, int holeSetCode, int holeCount, List<int> memberUserIds)
		{
			RealtimeBattleRecord battle = new RealtimeBattleRecord();
			battle.Id = this.nextBattleId++;
			battle.RoomName = roomName;
			battle.HoleSetCode = holeSetCode;
			battle.HoleCount = holeCount;
			battle.MemberUserIds = memberUserIds;
			this.Battles.Add(battle.Id, battle);
			return battle;
		}
	}

	/// <summary>A battle of one room over a realtime hole set, from its start until it is finished.</summary>
	public class RealtimeBattleRecord
	{
		public int Id { get; set; }
		public string RoomName { get; set; }
		public int HoleSetCode { get; set; }
		public int HoleCount { get; set; }

		/// <summary>The users who play it.</summary>
		public List<int> MemberUserIds { get; set; }

		/// <summary>Each member's saved holes: "characterId:holeCode:strokes:score:playPoints".</summary>
		public List<string> HoleRecords { get; } = new List<string>();

		public bool Finished { get; set; }
	}

	/// <summary>One activity or chat line as a client saved it.</summary>
	public class RealtimeLogRecord
	{
		public int UserId { get; set; }

		/// <summary>0 for a quick (instant) battle's anonymous character.</summary>
		public int CharacterId { get; set; }

		public string RoomName { get; set; }
		public string Kind { get; set; }

		/// <summary>The chat text ("code-name" for a stamp), or an activity's params joined with ','.</summary>
		public string Text { get; set; }
	}
}
