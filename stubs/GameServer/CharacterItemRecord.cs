// Stand-in for the game's server (not the real server): one copy of an item a character owns.
namespace GameServer
{
	public class CharacterItemRecord
	{
		/// <summary>The level of a new copy.</summary>
		public const int StartLevel = 1;

		/// <summary>Unique over all characters (the game's CharacterItemInfo.Id, the id equipment calls name).</summary>
		public int Id { get; set; }

		/// <summary>The ItemTable code.</summary>
		public int Code { get; set; }

		public int Level { get; set; }
		public int SkillLevel { get; set; }

		/// <summary>The stats this copy carries (the game's MAIN_PARAMETER: skill power, power, control, stability, spin).</summary>
		public int Skill { get; set; }
		public int Power { get; set; }
		public int Control { get; set; }
		public int Stability { get; set; }
		public int Spin { get; set; }

		/// <summary>
		/// A new level-1 copy of item: its main stat at half its MaxParam, its second stat at a quarter,
		/// the others 0; skill level 1 when the item carries a skill, else 0.
		/// </summary>
		public static CharacterItemRecord NewCopy(int id, ItemData item)
		{
			CharacterItemRecord copy = new CharacterItemRecord();
			copy.Id = id;
			copy.Code = item.Code;
			copy.Level = StartLevel;
			copy.SkillLevel = item.SkillCode > 0 ? 1 : 0;
			copy.AddToParam(item.MainParamType, item.MaxParam / 2);
			copy.AddToParam(item.SubParamType, item.MaxParam / 4);
			return copy;
		}

		/// <summary>The value this copy carries for a param type (0 for NoParam).</summary>
		public int Param(int paramType)
		{
			switch (paramType)
			{
				case ItemData.SkillPowerParam: return this.Skill;
				case ItemData.PowerParam: return this.Power;
				case ItemData.ControlParam: return this.Control;
				case ItemData.SpinParam: return this.Spin;
				case ItemData.StabilityParam: return this.Stability;
				default: return 0;
			}
		}

		public void AddToParam(int paramType, int value)
		{
			switch (paramType)
			{
				case ItemData.SkillPowerParam:
					this.Skill += value;
					break;
				case ItemData.PowerParam:
					this.Power += value;
					break;
				case ItemData.ControlParam:
					this.Control += value;
					break;
				case ItemData.SpinParam:
					this.Spin += value;
					break;
				case ItemData.StabilityParam:
					this.Stability += value;
					break;
			}
		}
	}
}
