// Stand-in for the game's server (not the real server): the events of the master data's EventTable
// (dates in Japan time, as the game reads them) with the point types their EventRewardTable rows count,
// and a character's points in one of them.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>One EventTable row and the point types of its rewards, in the table's order.</summary>
	public class EventData
	{
		public EventData(int code, string name, string term, DateTime announceAt, DateTime expireAt)
		{
			this.Code = code;
			this.Name = name;
			this.Term = term;
			this.AnnounceAt = announceAt;
			this.ExpireAt = expireAt;
			this.PointTypes = new List<int>();
		}

		public int Code { get; private set; }
		public string Name { get; private set; }

		/// <summary>From its start to its end day, as "yyyy/MM/dd - yyyy/MM/dd".</summary>
		public string Term { get; private set; }
		public DateTime AnnounceAt { get; private set; }
		public DateTime ExpireAt { get; private set; }

		/// <summary>The game's TOURNAMENT_POINT_TYPE values the event's rewards count; the first is the one its ranking orders by.</summary>
		public List<int> PointTypes { get; private set; }

		/// <summary>Shown from its announcement until it expires (the game's EVENT_DATA.IsVisible).</summary>
		public bool IsVisible(DateTime japanNow)
		{
			return this.AnnounceAt <= japanNow && japanNow < this.ExpireAt;
		}
	}

	/// <summary>A character's points of one point type in one event.</summary>
	public class EventPointRecord
	{
		public int EventCode { get; set; }
		public int PointType { get; set; }
		public int Value { get; set; }
	}
}
