using UnityEngine;
using System.Collections.Generic;

/// @brief ドリコンイベントのステージのリザルトAPIデータ
public class DriconEventStageResultData
{
	//! 強制リトライさせるか
	public bool IsFailed {get; set;}

	//! 新記録か
	public bool IsNewRecord { get { return ! IsFailed && resultYards > recordYards; } }

	//! 終了したときの飛距離
	public float resultYards;

	//! ドリコンポイントの最大値
	public float recordYards;

	//! 今から受け取れるドリコンイベントのステージの報酬
	public List<DRICON_EVENT_DISTANCE_REWARD_DATA> distanceRewards = new List<DRICON_EVENT_DISTANCE_REWARD_DATA>();

	//! 次のドリコンポイントの報酬
	public DRICON_EVENT_DISTANCE_REWARD_DATA nextReward = null;
	
}
