/*
 * Quest and milestone states, plus the status codes returned when a quest is accepted or a
 * milestone is claimed.
 */
namespace GooglePlayGames.BasicApi.Quests
{
	public enum MilestoneState
	{
		NotStarted = 1,
		NotCompleted = 2,
		CompletedNotClaimed = 3,
		Claimed = 4,
	}

	public enum QuestAcceptStatus
	{
		/// <summary>
		/// Both status enums share codes 0 to 4, so only codes 5 and 6 mean different things in
		/// each.
		/// </summary>
		Success = 0,
		BadInput = 1,
		InternalError = 2,
		NotAuthorized = 3,
		Timeout = 4,
		QuestNoLongerAvailable = 5,
		QuestNotStarted = 6,
	}

	public enum QuestClaimMilestoneStatus
	{
		Success = 0,
		BadInput = 1,
		InternalError = 2,
		NotAuthorized = 3,
		Timeout = 4,
		MilestoneAlreadyClaimed = 5,
		MilestoneClaimFailed = 6,
	}

	public enum QuestState
	{
		Upcoming = 1,
		Open = 2,
		Accepted = 3,
		Completed = 4,
		Expired = 5,
		Failed = 6,
	}
}
