using System.Collections.Generic;

/// <summary>
/// The hole results of the replay battle being played, the player against the replayed opponent,
/// gathered over the holes of the hole set. StartReplayBattle clears them at the set's first hole.
/// </summary>
public static class HoleResultInfo
{
	/// <summary>
	/// Scores (strokes against par, lower is better) of the player and of the opponent, summed over
	/// the holes counted.
	/// </summary>
	public class TotalData
	{
		public int holeCount;
		public int playerScore;
		public int enemyScore;

		public bool IsWin()
		{
			return playerScore < enemyScore;
		}

		public bool IsDraw()
		{
			return playerScore == enemyScore;
		}

		public bool IsLose()
		{
			return playerScore > enemyScore;
		}
	}

	private static readonly List<TotalData> holeResults = new List<TotalData>();

	/// <summary>
	/// Counts one finished hole (for example the TotalData a play record gives for that hole).
	/// </summary>
	public static void Add(TotalData holeResult)
	{
		holeResults.Add(holeResult);
	}

	/// <summary>
	/// The sum of every hole counted since the last Clear; all zero (a draw) before any hole.
	/// </summary>
	public static TotalData Total()
	{
		TotalData total = new TotalData();
		foreach (TotalData result in holeResults)
		{
			total.holeCount += result.holeCount;
			total.playerScore += result.playerScore;
			total.enemyScore += result.enemyScore;
		}
		return total;
	}

	public static void Clear()
	{
		holeResults.Clear();
	}
}
