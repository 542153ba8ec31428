// Stand-in for the game's server (not the real server): rows of the master data's HoleTable and
// HoleSetTable.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>One HoleTable row: the hole's code, the course it belongs to and its par.</summary>
	public class HoleData
	{
		public HoleData(int code, int courseCode, int par)
		{
			this.Code = code;
			this.CourseCode = courseCode;
			this.Par = par;
		}

		public int Code { get; private set; }

		/// <summary>master_course_code (a CourseTable code).</summary>
		public int CourseCode { get; private set; }

		public int Par { get; private set; }
	}

	/// <summary>One HoleSetTable row: a set of holes played in a row.</summary>
	public class HoleSetData
	{
		public HoleSetData(int code, IList<int> holeCodes)
		{
			this.Code = code;
			this.HoleCodes = new List<int>(holeCodes).AsReadOnly();
		}

		public int Code { get; private set; }

		/// <summary>master_hole_code, split at '|', in play order.</summary>
		public IList<int> HoleCodes { get; private set; }
	}
}
