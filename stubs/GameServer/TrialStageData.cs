// Stand-in for the game's server (not the real server): rows of the master data's TrialStageTable,
// TrialEventStageTable, NightmareStageTable and NightmareEventTable.
using System;

namespace GameServer
{
	/// <summary>A trial stage: of the regular series (EventCode 0) or of a trial event.</summary>
	public class TrialStageData
	{
		public TrialStageData(int eventCode, int stageNumber, int holeCode, int staminaCost)
		{
			this.EventCode = eventCode;
			this.StageNumber = stageNumber;
			this.HoleCode = holeCode;
			this.StaminaCost = staminaCost;
		}

		/// <summary>0 for the regular stages, else the TrialEventTable code.</summary>
		public int EventCode { get; private set; }

		/// <summary>The stage's number in its series, from 1; a stage opens once the one before is cleared.</summary>
		public int StageNumber { get; private set; }

		public int HoleCode { get; private set; }

		public int StaminaCost { get; private set; }
	}

	/// <summary>A nightmare stage with the period of its event (server clock).</summary>
	public class NightmareStageData
	{
		public NightmareStageData(int code, int strokeLimit, DateTime eventStart, DateTime eventEnd)
		{
			this.Code = code;
			this.StrokeLimit = strokeLimit;
			this.EventStart = eventStart;
			this.EventEnd = eventEnd;
		}

		public int Code { get; private set; }

		/// <summary>A total of this many strokes or more fails the stage.</summary>
		public int StrokeLimit { get; private set; }

		public DateTime EventStart { get; private set; }

		public DateTime EventEnd { get; private set; }
	}
}
