/*
 * Defines response payloads for character, item, guild, hole, trial, ranking and purchase calls as
 * classes that hold only public fields and have no methods. Several of them are the type
 * parameters of Success callbacks on the APIDummyServer request classes, such as
 * SaveRealtimeChatLogResponse and StartHoleResponse, so each of those callbacks receives an
 * instance of the matching class here. Nullable value types (bool?, int?) sit beside plain ones,
 * which makes null a distinct state that readers must handle. Many classes embed shared snapshots
 * such as UserInfo, CharacterInfo and CharacterEquipmentInfo. Several groups have identical field
 * layouts but remain separate types.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network
{
	public class AcceptGuildRequestResponse
	{
		
		/// <summary>
		/// Non-nullable, so this is always true or false, unlike the bool? Success on
		/// ConfirmAccountResponse, RestoreAccountResponse and SaveStampPositionResponse.
		/// </summary>
		public bool Success;
	}

	public class AddCharacterItemResponse
	{
		
		public List<CharacterItemInfo> Items;
	}

	public class ApplyUserAppRewardResponse
	{
		
		/// <summary>
		/// Nullable, so null is distinct from every reward code; ConfirmUserAppRewardResponse uses
		/// the same int? field.
		/// </summary>
		public int? AppRewardCode;
	}

	public class ApproveGuildRequestResponse
	{
		
		public bool Success;
	}

	public class BoxGachaContentsResponse
	{
		
		/// <summary>
		/// Elements are int?, so individual entries may be null; the same holds for every
		/// List&lt;int?&gt; in this file.
		/// </summary>
		public List<int?> BoxContents;
	}

	public class BoxGachaResetResponse
	{
		
		public bool Reset;
	}

	public class BoxGachaStatusResponse
	{
		
		/// <summary>
		/// Shares BoxContents with BoxGachaContentsResponse and adds BoxTotal, another list of
		/// nullable ints.
		/// </summary>
		public List<int?> BoxTotal;
		
		public List<int?> BoxContents;
	}

	public class BuyShopItemResponse
	{
		
		/// <summary>
		/// A purchase returns the item list together with fresh UserInfo and CharacterInfo
		/// snapshots in one response.
		/// </summary>
		public List<CharacterItemInfo> CharacterItems;
		
		public UserInfo UserInfo;
		
		public CharacterInfo CharacterInfo;
	}

	public class BuyTradeShopResponse
	{
		
		/// <summary>
		/// Despite the plural name, this field holds a single CharacterItemInfo, not a list as in
		/// BuyShopItemResponse.
		/// </summary>
		public CharacterItemInfo CharacterItems;
		
		public UserInfo UserInfo;
	}

	public class CancelGuildRequestResponse
	{
		
		public bool Success;
	}

	public class ChangeAvatarCustomizeResponse
	{
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ChangeCharacterEquipmentResponse
	{
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ChangeCharacterNameResponse
	{
		
		public CharacterInfo CharacterInfo;
	}

	public class ChangeMembershipTypeResponse
	{
		
		public bool Success;
	}

	public class ChangeReplayBattleCommentResponse
	{
		
		public CharacterInfo CharacterInfo;
		
		/// <summary>
		/// A nullable flag returned beside the updated CharacterInfo; null is a separate case from
		/// false.
		/// </summary>
		public bool? IsReplaced;
	}

	public class CharacterUnlockedHoleListResponse
	{
		
		public List<CharacterHoleInfo> UnlockedHoles;
	}

	public class CheckClearHoleResponse
	{
		public string Status;
	}

	public class ClearTrialEventStageResponse
	{
		
		public bool Success;
	}

	public class ClearTrialStageResponse
	{
		
		public bool Success;
	}

	public class CombineEquipmentResponse
	{
		
		public CharacterItemInfo CharacterItemInfo;
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ConfirmAccountResponse
	{
		
		/// <summary>
		/// A nullable Success returned together with the character's level and name.
		/// </summary>
		public bool? Success;
		
		public int CharacterLevel;
		
		public string CharacterName;
	}

	public class ConfirmHoleResponse
	{
		
		public CharacterHoleInfo CharacterHoleInfo;
	}

	public class ConfirmTrialEventStageResponse
	{
		
		public bool Allowed;
	}

	public class ConfirmTrialStageResponse
	{
		
		public bool Allowed;
	}

	public class ConfirmUserAppRewardResponse
	{
		
		public int? AppRewardCode;
	}

	public class ConsumeAndroidReceiptResponse
	{
		
		/// <summary>
		/// Status is an int in both receipt responses, whereas CheckClearHoleResponse,
		/// SendRewardResponse and others use a string Status.
		/// </summary>
		public int Status;
		
		public string ProductId;
		
		public UserInfo UserInfo;
	}

	public class ConsumeIosReceiptResponse
	{
		
		public int Status;
		
		/// <summary>
		/// The iOS response returns a TransactionId where the Android one returns a ProductId; both
		/// also carry UserInfo.
		/// </summary>
		public string TransactionId;
		
		public UserInfo UserInfo;
	}

	public class CreateAndStartRealtimeBattleResponse
	{
		
		/// <summary>
		/// Every InSession field in this file is bool?, so null must be handled as its own case
		/// next to true and false.
		/// </summary>
		public bool? InSession;
		
		public int RealtimeBattleId;
	}

	public class CreateCharacterResponse
	{
		
		public int CharacterId;
	}

	public class CreateEncountReplayBattleResponse
	{
		
		public ReplayBattleInfo ReplayBattleInfo;
		
		/// <summary>
		/// Two values of the same ReplayBattleInfo type, told apart only by field name.
		/// </summary>
		public ReplayBattleInfo OpponentBattleInfo;
	}

	public class CreateGuildResponse
	{
		
		public GuildInfo GuildInfo;
	}

	public class CreateGuildMessageResponse
	{
		
		public GuildMessageInfo GuildMessageInfo;
	}

	public class CreateGuildRequestApplyResponse
	{
		
		public bool Success;
	}

	public class CreateGuildRequestInviteResponse
	{
		
		public bool Success;
	}

	public class CreateReplayBattleResponse
	{
		
		public int ReplayBattleId;
		
		/// <summary>
		/// ParentBattleId is nullable while ReplayBattleId is not;
		/// MatchingReplayBattleSecondSeasonResponse has the same pair plus a MasterHoleSetCode.
		/// </summary>
		public int? ParentBattleId;
	}

	public class DebugRegisterUserResponse
	{
		
		public string LoginId;
	}

	public class DebugRemoveUserResponse
	{
		
		public string LoginId;
	}

	public class DecideReplayBattleHoleResponse
	{
	}

	public class EditCharacterItemResponse
	{
		
		public CharacterItemInfo Item;
	}

	public class EditGuildResponse
	{
		
		public GuildInfo GuildInfo;
	}

	public class EnchantEquipmentResponse
	{
		
		public CharacterItemInfo CharacterItemInfo;
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ErrorReportResponse
	{
	}

	public class FinishHoleResponse
	{
		
		/// <summary>
		/// Hole ids arrive as nullable ints, so entries may be null.
		/// </summary>
		public List<int?> UnlockedHoleIds;
		
		public CharacterHoleInfo NextCharacterHoleInfo;
		
		public int RewardGold;
		
		public int RewardExperience;
		
		public int RewardGachaPoints;
		
		public CharacterItemInfo RewardItem;
		
		/// <summary>
		/// A nullable companion to RewardItem; null is a state distinct from false.
		/// </summary>
		public bool? RewardItemIsPresent;
		
		public List<MedalBonus> MedalBonuses;
		
		public CharacterInfo CharacterInfo;
		
		/// <summary>
		/// The three team event values are int?, so each may be null independently of the rest of
		/// the result.
		/// </summary>
		public int? TeamEventPp;
		
		public int? TeamEventTep;
		
		public int? TeamEventPpCoefficient;
	}

	public class FinishNightmareStageResponse
	{
		
		public CharacterInfo CharacterInfo;
		
		public UserInfo UserInfo;
		
		/// <summary>
		/// Both InitialReward and BestStrokeCount are nullable value types, so null is a case of
		/// its own for each.
		/// </summary>
		public bool? InitialReward;
		
		public int? BestStrokeCount;
	}

	public class FinishRealtimeBattleResponse
	{
		
		public bool? InSession;
		
		/// <summary>
		/// Four reward lists of strings, one each for First through Fourth; the element format is
		/// not fixed by this type.
		/// </summary>
		public List<string> FirstRewards;
		
		public List<string> SecondRewards;
		
		public List<string> ThirdRewards;
		
		public List<string> FourthRewards;
	}

	public class FinishTrialEventStageResponse
	{
		
		public int RewardGold;
		
		public int RewardExperience;
		
		public int RewardGachaPoints;
		
		/// <summary>
		/// Trial event stage rewards come as a list of items, whereas FinishHoleResponse returns a
		/// single RewardItem.
		/// </summary>
		public List<CharacterItemInfo> RewardItems;
		
		public CharacterInfo CharacterInfo;
		
		public UserInfo UserInfo;
	}

	public class FinishTrialStageResponse
	{
		
		/// <summary>
		/// FinishTrialStageResponse has every FinishTrialEventStageResponse field plus this
		/// UnlockedHoleIds list.
		/// </summary>
		public List<int?> UnlockedHoleIds;
		
		public int RewardGold;
		
		public int RewardExperience;
		
		public int RewardGachaPoints;
		
		public List<CharacterItemInfo> RewardItems;
		
		public CharacterInfo CharacterInfo;
		
		public UserInfo UserInfo;
	}

	public class GachaExecuteResponse
	{
		
		public List<CharacterItemInfo> ItemList;
	}

	public class GameLoginResponse
	{
		public string LoginId;
	}

	public class GetAchievementResponse
	{
		/// <summary>
		/// Achievement keys arrive as one string, not a list.
		/// </summary>
		public string UserAchievementKeys;
	}

	public class GetAllItemsResponse
	{
		
		public bool Success;
	}

	public class GetCharacterInfoResponse
	{
		
		public CharacterInfo CharacterInfo;
	}

	public class GetCharacterTrialProgressResponse
	{
		
		/// <summary>
		/// GetCharacterTrialProgressResponse, GetTrialEventProgressResponse and
		/// GetTrialProgressResponse all share this single Stages list shape.
		/// </summary>
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetDistributionSerialCodeResponse
	{
		public string SerialCode;
	}

	public class GetEventLogsResponse
	{
		
		public List<AllEventScoreLogInfo> Logs;
	}

	public class GetGuildInfoResponse
	{
		
		public GuildInfo GuildInfo;
	}

	public class GetMagicboxConfigResponse
	{
		public string Data;
	}

	public class GetMembersTrialEventProgressResponse
	{
		
		/// <summary>
		/// The four GetMembersTrial response types share this Members and Stages pair; nothing in
		/// the type links entries of one list to the other.
		/// </summary>
		public List<CharacterInfo> Members;
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialEventStageLogsResponse
	{
		
		public List<CharacterInfo> Members;
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialProgressResponse
	{
		
		public List<CharacterInfo> Members;
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetMembersTrialStageLogsResponse
	{
		
		public List<CharacterInfo> Members;
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetNightmareRewardLogsResponse
	{
		
		public List<int?> RewardCodes;
	}

	public class GetNightmareStageRecordResponse
	{
		
		public NightmareStageRecordInfo StageRecord;
	}

	public class GetReplayBattleResponse
	{
		
		public ReplayBattleInfo ReplayBattleInfo;
	}

	public class GetReplayBattleRankLogResponse
	{
		
		public List<ReplayBattleRankLogInfo> Logs;
	}

	public class GetScoreResponse
	{
		/// <summary>
		/// The score comes back as a string rather than a number.
		/// </summary>
		public string UserShotScore;
	}

	public class GetTeamEventInfoResponse
	{
		
		public TeamEventIndividualScoreInfo IndividualScore;
		
		public TeamEventTeamScoreInfo TeamScore;
		
		public RankingEntityInfo TeamRank;
	}

	public class GetTeamEventProgressResponse
	{
		
		public List<CharacterInfo> Members;
		
		public List<TeamEventIndividualScoreInfo> Progress;
	}

	public class GetTokenResponse
	{
		public string Token;
	}

	public class GetTournamentScoreResponse
	{
		
		public List<EventScoreInfo> MyRecords;
	}

	public class GetTrialEventProgressResponse
	{
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetTrialProgressResponse
	{
		
		public List<CharacterTrialStageLogInfo> Stages;
	}

	public class GetUserFlagsResponse
	{
		
		public List<UserFlagInfo> UserFlags;
	}

	public class GetUserInfoResponse
	{
		
		public UserInfo UserInfo;
	}

	public class GetUserTotalPayCpResponse
	{
		
		public int TotalPayCp;
	}

	public class GiveupNightmareStageResponse
	{
		
		public UserInfo UserInfo;
	}

	public class GiveupReplayBattleResponse
	{
		
		public CharacterInfo CharacterInfo;
	}

	public class InsertAchievementResponse
	{
		
		public string Status;
	}

	public class InsertMagicboxLoginResponse
	{
		
		public string Status;
	}

	public class JoinGuildResponse
	{
		
		public bool IsSuccess;
	}

	public class KickMemberResponse
	{
		
		public bool Success;
	}

	public class LastEnabledCourseResponse
	{
		public int LastEnabledCourseCode;
	}

	public class LastGuildMessageResponse
	{
		/// <summary>
		/// LastMessageTime is a string, and this type fixes no format for it.
		/// </summary>
		public string LastMessageTime;
		
		public GuildMessageInfo LastMessage;
	}

	public class LastOwnGuildMessageResponse
	{
		
		/// <summary>
		/// GuildId is nullable here and in ListOwnGuildMessagesResponse, so a response may carry no
		/// guild id.
		/// </summary>
		public int? GuildId;
		
		public string LastMessageTime;
		
		public GuildMessageInfo LastMessage;
	}

	public class ListAvatarCustomizeByAttachPointResponse
	{
		
		public List<CharacterItemInfo> CharacterItems;
	}

	public class ListBillingsResponse
	{
		
		public List<MasterBillingInfo> Billings;
	}

	public class ListCharacterEquipmentResponse
	{
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class ListCharacterItemsResponse
	{
		
		public List<CharacterItemInfo> Items;
	}

	public class ListEnabledFeaturesResponse
	{
		
		public List<FeatureFlagInfo> Features;
	}

	public class ListEquipmentByAttachPointResponse
	{
		
		public List<CharacterItemInfo> CharacterItems;
	}

	public class ListGachaLogResponse
	{
		
		public List<GachaLogInfo> GachaLog;
		
		/// <summary>
		/// Pages gives a page count beside the returned entries; the guild message and present item
		/// list responses carry the same int field.
		/// </summary>
		public int Pages;
	}

	public class ListGuildInvitationsResponse
	{
		
		public List<GuildRequestInfo> InviteList;
	}

	public class ListGuildMembersResponse
	{
		
		public List<CharacterInfo> GuildMembers;
		
		public int SpecialInvitationsCount;
	}

	public class ListGuildMessagesResponse
	{
		
		public List<GuildMessageInfo> GuildMessages;
		
		public int Pages;
	}

	public class ListGuildRequestsResponse
	{
		
		public List<GuildRequestInfo> InviteList;
		
		public List<GuildRequestInfo> ApplyList;
	}

	public class ListInvitableCharactersResponse
	{
		
		public List<CharacterInfo> CharacterInfoList;
	}

	public class ListNightmareStageRankingResponse
	{
		
		public List<NightmareStageRecordInfo> Rankings;
		
		/// <summary>
		/// MyRank is int? here, whereas ListRankingResponse gives MyRank as a RankingEntityInfo.
		/// </summary>
		public int? MyRank;
		
		public int MaxRank;
	}

	public class ListNotificationsResponse
	{
		
		public List<MasterPushNotificationListInfo> Notifications;
	}

	public class ListOwnGuildMessagesResponse
	{
		
		public int? GuildId;
		
		public List<GuildMessageInfo> GuildMessages;
		
		public int Pages;
	}

	public class ListPresentItemsResponse
	{
		
		public List<PresentItemInfo> Items;
		
		public int AllPresentCount;
		
		public int Pages;
	}

	public class ListRankingResponse
	{
		
		public RankingEntityInfo MyRank;
		
		public List<RankingEntityInfo> Rankings;
		
		public int MaxRank;
	}

	public class ListRankingHistoryResponse
	{
		
		public List<ChartPointInfo> Week;
		
		public List<ChartPointInfo> Period;
	}

	public class ListReplayBattleRankingResponse
	{
		
		public List<ReplayBattleRankingInfo> Rankings;
		
		/// <summary>
		/// Today's and yesterday's ranks are strings, while MyRankHistory is a list of nullable
		/// ints.
		/// </summary>
		public string MyTodayRank;
		
		public string MyYesterdayRank;
		
		public List<int?> MyRankHistory;
		
		/// <summary>
		/// MaxPage and CurrentPage together give the paging position of Rankings.
		/// </summary>
		public int MaxPage;
		
		public int CurrentPage;
	}

	public class ListStampsResponse
	{
		
		public List<StampInfo> Stamps;
		
		public int MaxExistStampCount;
	}

	public class ListTournamentRankingsResponse
	{
		
		public int PointType;
		
		public int Points;
		
		public List<EventScoreInfo> MyRecords;
		
		public List<EventScoreInfo> Rankings;
	}

	public class ListTradeShopLogResponse
	{
		
		public List<int?> TransactionLogs;
	}

	public class ListTransferableGuildsResponse
	{
		
		public GuildRequestInfo Applied;
		
		public List<GuildInfo> GuildList;
	}

	public class LockHoleResponse
	{
		
		public bool Locked;
	}

	public class LoginBonusResponse
	{
		
		public ItemInfo ItemInfo;
		
		public int TotalLoginDays;
	}

	public class LoginLoginResponse
	{
		/// <summary>
		/// The token is returned together with user, character and equipment snapshots plus two int
		/// counters.
		/// </summary>
		public string Token;
		
		public UserInfo UserInfo;
		
		public CharacterInfo CharacterInfo;
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
		
		public int ReplayBattleDataCount;
		
		public int LastEnabledCourse;
	}

	public class MatchingReplayBattleSecondSeasonResponse
	{
		
		public int ReplayBattleId;
		
		public int? ParentBattleId;
		
		public int MasterHoleSetCode;
	}

	public class MonitoridResponse
	{
		public string CurrentDeviceId;
	}

	public class RankingTopResponse
	{
		
		public List<RankingEntityInfo> ClassPointRankings;
		
		public List<RankingEntityInfo> MedalCountRankings;
		
		public List<RankingEntityInfo> WinCountRankings;
		
		public List<RankingEntityInfo> PlayPointRankings;
	}

	public class ReceiveAllPresentItemResponse
	{
		
		/// <summary>
		/// ReceivePresentItemResponse has exactly this set of fields.
		/// </summary>
		public List<int?> ReceivedIds;
		
		public int Pages;
		
		public int UnreceivedCount;
		
		public int RestCount;
		
		public UserInfo UserInfo;
	}

	public class ReceivePresentItemResponse
	{
		
		public List<int?> ReceivedIds;
		
		public int Pages;
		
		public int UnreceivedCount;
		
		public int RestCount;
		
		public UserInfo UserInfo;
	}

	public class RecommendedGuildsResponse
	{
		
		/// <summary>
		/// SendingRequestGuild and SendingRequestId come back beside the Guilds list;
		/// SendingRequestId is int?, so it may be null.
		/// </summary>
		public GuildInfo SendingRequestGuild;
		
		public int? SendingRequestId;
		
		public List<GuildInfo> Guilds;
	}

	public class RejectGuildRequestResponse
	{
		
		public bool Success;
	}

	public class RemoveCharacterItemResponse
	{
		
		public CharacterItemInfo Item;
	}

	public class ResetCharacterResponse
	{
		
		public CharacterInfo CharacterInfo;
	}

	public class ResetUserResponse
	{
		
		public UserInfo UserInfo;
	}

	public class RestoreAccountResponse
	{
		
		public bool? Success;
	}

	public class RetireAllUnfinishedReplayBattleResponse
	{
		
		public CharacterInfo CharacterInfo;
	}

	public class SaveHolePlayRecordResponse
	{
		
		/// <summary>
		/// IsSuccess is bool? here, while JoinGuildResponse uses a plain bool IsSuccess.
		/// </summary>
		public bool? IsSuccess;
		
		public ReplayBattleRewardInfo RewardInfo;
		
		public CharacterInfo CharacterInfo;
	}

	public class SaveRealtimeActivityResponse
	{
		
		public bool? InSession;
	}

	public class SaveRealtimeBattlePlayRecordResponse
	{
		
		public bool? InSession;
	}

	public class SaveRealtimeChatLogResponse
	{
		
		public bool? InSession;
	}

	public class SaveStampPositionResponse
	{
		
		public bool? Success;
	}

	public class SaveTranshipmentPasswordResponse
	{
		
		public bool? Success;
	}

	public class SaveTutorialProgressResponse
	{
		
		/// <summary>
		/// Returns TutorialStep as an int, under the same name as the field on
		/// SaveTutorialProgressRequest.
		/// </summary>
		public int TutorialStep;
	}

	public class SearchGuildResponse
	{
		
		public List<GuildInfo> Guilds;
	}

	public class SelectCharacterResponse
	{
		public int CharacterId;
	}

	public class SellCharacterEquipmentResponse
	{
		
		/// <summary>
		/// Price is returned with a CharacterEquipmentInfo, whereas SellCharacterItemResponse
		/// returns only a Price.
		/// </summary>
		public int Price;
		
		public CharacterEquipmentInfo CharacterEquipmentInfo;
	}

	public class SellCharacterItemResponse
	{
		
		public int Price;
	}

	public class SendRewardResponse
	{
		/// <summary>
		/// All four fields are strings, Amount included, while SendRewardRequest sends Total as an
		/// int.
		/// </summary>
		public string Status;
		
		public string RewardType;
		
		public string Amount;
		
		public string Message;
	}

	public class SetUserFlagResponse
	{
		
		public List<UserFlagInfo> UserFlags;
	}

	public class SnsActivateResponse
	{
		
		/// <summary>
		/// SnsActivateResponse and SnsLoginResponse both carry only a string Status.
		/// </summary>
		public string Status;
	}

	public class SnsLoginResponse
	{
		
		public string Status;
	}

	public class StartHoleResponse
	{
		
		/// <summary>
		/// Started, SessionKey and CharacterHoleInfo come back together in one response.
		/// </summary>
		public bool Started;
		
		public string SessionKey;
		
		public CharacterHoleInfo CharacterHoleInfo;
	}

	public class StartNightmareStageResponse
	{
		
		/// <summary>
		/// Allowed and SessionKey are returned together; StartNightmareStageRequest also sends a
		/// SessionKey.
		/// </summary>
		public bool Allowed;
		
		public string SessionKey;
	}
}
