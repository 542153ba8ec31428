using System;
using System.Collections.Generic;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;

public class NightmareStageTable : TableBase<NightmareStageTable, NIGHTMARE_STAGE_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NIGHTMARE_STAGE_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NIGHTMARE_STAGE_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.master_nightmare_event_code = reader.Read_int("master_nightmare_event_code") ;
		d.stroke_limit = reader.Read_int("stroke_limit") ;
		Add(d) ;
	}

	/// <summary>The stage with this code, or null.</summary>
	public static NIGHTMARE_STAGE_DATA GetStageData(int stageCode)
	{
		return MasterDataManager.Instance.Get<NightmareStageTable>().Get(stageCode);
	}

	/// <summary>
	/// Tells the server that the player gives up the nightmare stage in play (the one whose session
	/// the stage start registered), takes the user info it returns, then runs onFinished (may be
	/// null). A failed call is offered for retry as every game call is.
	/// </summary>
	public static void GiveupNightmareStage(Action onFinished)
	{
		var api = WebAPIManager.GetInstance();
		// The key StartNightmareStage registered.
		string sessionKey = SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;

		Task task = api.WebAPI.Interface.GiveupNightmareStageAsync(api.CharacterInfo.Id, sessionKey)
			.OnComplete(t => {
				if (t.IsCompleted) {
					if (t.Result.UserInfo != null) {
						api.UserInfo = t.Result.UserInfo;
					}
					if (onFinished != null) onFinished();
				}
			});

		api.WebAPI.StartTask(task, () => GiveupNightmareStage(onFinished));
	}
}
