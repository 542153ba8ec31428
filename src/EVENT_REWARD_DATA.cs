/*
 * Defines point thresholds that grant named rewards during an event, for each game mode and point
 * type, and loads rows whose code is above 0. Static helpers query the loaded rows by event code.
 * They return the rewards for one point type, the next threshold above a current value, the
 * highest threshold, and the distinct point types and game modes in use.
 */
using IxreLix.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;	

[Serializable]
public class EVENT_REWARD_DATA : DATA
{
	public COMPETITION_TYPE competition_type ;//対象となるゲームモード
	public int				master_event_code ;//イベント番号
	public TOURNAMENT_POINT_TYPE point_type ;//カウントするポイントの種類
	public int 				point_value ;//ポイント値
	public int				npc_window_code ;//NPC吹き出しコード
	public string master_reward_name ;//プレゼント名
}

public class EventRewardTable : TableBase<EventRewardTable, EVENT_REWARD_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, EVENT_REWARD_DATA>() ;
		l.Clear() ;
	}
	
	protected override void AddData(FieldReader reader)
	{
		var d = new EVENT_REWARD_DATA() ;
		d.code  = reader.Read_int("code") ;
		
		if(d.code <= 0)
		{
			return ;
		}

		d.competition_type = (COMPETITION_TYPE)reader.Read_int("competition_type") ;
		d.master_event_code  = reader.Read_int("master_event_code") ;
		d.point_type = (TOURNAMENT_POINT_TYPE)reader.Read_int("point_type") ;
		d.point_value  = reader.Read_int("point_value") ;
		d.npc_window_code  = reader.Read_int("npc_window_code") ;
		d.master_reward_name  = reader.Get("master_reward_name") ;
		

		Add(d) ;
	}
	public static IEnumerable<EVENT_REWARD_DATA> GetEventRewards(int eventCode , TOURNAMENT_POINT_TYPE	pointType)
	{
		return MasterDataManager.Instance.Get<EventRewardTable>().list.Values.Where(e => e.master_event_code == eventCode && e.point_type == pointType);

	}
	public static EVENT_REWARD_DATA GetNextReward(int eventCode , TOURNAMENT_POINT_TYPE	pointType ,int currentValue)
	{
		// Returns the first row, in the order list.Values yields them, whose point_value is above
		// currentValue. Nothing here sorts by point value. Example: with thresholds 100, 300 and
		// 500 in that order and currentValue 300, the result is 500.
		return GetEventRewards( eventCode,  pointType).FirstOrDefault(d => d.point_value > currentValue);
	}
	
	public static EVENT_REWARD_DATA GetLastReward(int eventCode , TOURNAMENT_POINT_TYPE	pointType)
	{
		// Sorting by point_value makes this the highest threshold, or null when no row matches.
		return GetEventRewards( eventCode,  pointType).OrderBy(d => d.point_value).LastOrDefault();
	}
	
	public static List<TOURNAMENT_POINT_TYPE> GetPointTypeList(int eventCode)
	{
		return MasterDataManager.Instance.Get<EventRewardTable>().list.Values
			.Where(e => e.master_event_code == eventCode)
			.Select(e => e.point_type).Distinct().ToList();
	}
	
	public static List<COMPETITION_TYPE> GetCompetitionTypeList(int eventCode)
	{
		return MasterDataManager.Instance.Get<EventRewardTable>().list.Values
			.Where(e => e.master_event_code == eventCode)
			.Select(e => e.competition_type).Distinct().ToList();
	}
	
	public static bool HasTeamCompetitionType(int eventCode , COMPETITION_TYPE compe_type)
	{
		return MasterDataManager.Instance.Get<EventRewardTable>().list.Values
			.Where(e => e.master_event_code == eventCode).Any(e => e.competition_type == compe_type);
	}
	public static EVENT_REWARD_DATA GetData(int code)
	{
		var table = MasterDataManager.Instance.Get<EventRewardTable>() ;
		
		return table.All().FirstOrDefault(d => d.code == code);
	}
}
