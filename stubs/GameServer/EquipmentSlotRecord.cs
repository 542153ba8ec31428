// Stand-in for the game's server (not the real server): what a character wears at one attach point.
using System.Collections.Generic;

namespace GameServer
{
	public class EquipmentSlotRecord
	{
		public EquipmentSlotRecord()
		{
			this.SubItemIds = new List<int>();
		}

		/// <summary>The game's ATTACH_POINT (1 head .. 9 face).</summary>
		public int AttachPoint { get; set; }

		/// <summary>The worn copy (a CharacterItemRecord id of the character), or null for an empty slot.</summary>
		public int? MainItemId { get; set; }

		/// <summary>Further copies worn at this point, in order.</summary>
		public List<int> SubItemIds { get; set; }
	}
}
