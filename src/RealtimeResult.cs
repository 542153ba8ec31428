/*
 * Plain holder for one player's realtime result, with a ToString that prints every field.
 */
using System;

public class RealtimeResult
{
	public RealtimeResult()
	{
	}

  public RealtimeResult(string name, int stroke, int rank, string[] rewardCodeList)
	{
	  this.Name = name;
	  this.Stroke = stroke;
	  this.Rank = rank;
	  this.RewardCodeList = rewardCodeList;
	}

	public string Name;
	public int Stroke;
	public int Rank;
	public string[] RewardCodeList;

	public override string ToString()
	{
		// A null RewardCodeList prints as empty instead of throwing.
		return String.Format("[RealtimeResult] Name={0}, Stroke={1}, Rank={2}, RewardCodeList={3}", Name, Stroke, Rank, string.Join(", ", RewardCodeList ?? new string[0]));
	}
}
