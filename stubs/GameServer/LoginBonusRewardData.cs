// Stand-in for the game's server (not the real server): one day of the server's login bonus cycle
// (LoginBonusRewards.csv beside this file: day, masterItemCode, amount). The game's LoginBonusTable
// holds only codes, so what each day gives is the server's own table.
namespace GameServer
{
	public class LoginBonusRewardData
	{
		public LoginBonusRewardData(int day, int masterItemCode, int amount)
		{
			this.Day = day;
			this.MasterItemCode = masterItemCode;
			this.Amount = amount;
		}

		/// <summary>The day in the cycle, 1 = the first login day; after the last day the cycle starts over.</summary>
		public int Day { get; private set; }

		/// <summary>The item put into the present box (an ItemTable code).</summary>
		public int MasterItemCode { get; private set; }

		public int Amount { get; private set; }
	}
}
