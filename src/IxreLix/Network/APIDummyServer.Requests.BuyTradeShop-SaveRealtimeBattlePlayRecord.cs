/*
 * Declares one plain request class per remote call, all nested in the partial APIDummyServer
 * class. Apart from the empty partial class, each one holds the call's inputs as public fields,
 * followed by a Success delegate that takes the matching response type and an Error field of type
 * RpcErrorHandler. None of them has a constructor or any logic, so every field starts at its
 * default: 0 for int, false for bool, and null for strings, lists, Nullable values and both
 * callbacks. Nothing here checks or fills the fields, so whoever builds a request must set each
 * field the call needs. These are classes, so a request object is passed by reference and is not
 * copied.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network
{
	public partial class APIDummyServer : APIInterface
	{
		public partial class BuyTradeShopRequest
		{
		}

		/// <summary>
		/// The request is keyed by a nullable GuildRequestId, so an unset id reads as null rather
		/// than 0. RejectGuildRequestRequest has the same two data fields with the same types.
		/// </summary>
		public class CancelGuildRequestRequest 
		{
			public int CharacterId;
			public System.Nullable<int> GuildRequestId;
			/// <summary>
			/// Success and Error both start null, and invoking a null delegate throws
			/// NullReferenceException, so code that calls them must assign or null-check them
			/// first. Every class from here to the end closes with this same pair, each typed to
			/// its own response class.
			/// </summary>
			public System.Action<CancelGuildRequestResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Both item ids are nullable, so a request can carry a hair id, a face id, both or
		/// neither, and null stays distinct from an id of 0.
		/// </summary>
		public class ChangeAvatarCustomizeRequest 
		{
			public int CharacterId;
			public System.Nullable<int> HairMainCharacterItemId;
			public System.Nullable<int> FaceMainCharacterItemId;
			public System.Action<ChangeAvatarCustomizeResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Covers seven attach slots in a fixed order: head, upper body, lower body, hands, feet,
		/// club and accessory. Each slot has a nullable main item id plus a list of nullable sub
		/// item ids, so a maintainer adding a slot would add both fields.
		/// </summary>
		public class ChangeCharacterEquipmentRequest 
		{
			public int CharacterId;
			public System.Nullable<int> HeadMainCharacterItemId;
			/// <summary>
			/// This sub list starts as null, not empty, and its elements are nullable too. Readers
			/// must therefore handle a null list, an empty list and null entries as three separate
			/// cases. The other six sub lists follow the same rule.
			/// </summary>
			public List<System.Nullable<int>> HeadSubCharacterItemIdList;
			public System.Nullable<int> UpperBodyMainCharacterItemId;
			public List<System.Nullable<int>> UpperBodySubCharacterItemIdList;
			public System.Nullable<int> LowerBodyMainCharacterItemId;
			public List<System.Nullable<int>> LowerBodySubCharacterItemIdList;
			public System.Nullable<int> HandsMainCharacterItemId;
			public List<System.Nullable<int>> HandsSubCharacterItemIdList;
			public System.Nullable<int> FeetMainCharacterItemId;
			public List<System.Nullable<int>> FeetSubCharacterItemIdList;
			public System.Nullable<int> ClubMainCharacterItemId;
			public List<System.Nullable<int>> ClubSubCharacterItemIdList;
			public System.Nullable<int> AccessoryMainCharacterItemId;
			public List<System.Nullable<int>> AccessorySubCharacterItemIdList;
			public System.Action<ChangeCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Name is a plain string that defaults to null, and this class applies no length or
		/// content checks to it.
		/// </summary>
		public class ChangeCharacterNameRequest 
		{
			public int CharacterId;
			public string Name;
			public System.Action<ChangeCharacterNameResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Carries two character ids, CharacterId and PromotedCharacterId, plus MembershipType as a
		/// bare int whose values are not defined here. KickMemberRequest and
		/// CreateGuildRequestInviteRequest use the same pattern: GuildId, CharacterId and a second
		/// character id with its own name, so the two ids must not be swapped.
		/// </summary>
		public class ChangeMembershipTypeRequest 
		{
			public int GuildId;
			public int CharacterId;
			public int PromotedCharacterId;
			public int MembershipType;
			public System.Action<ChangeMembershipTypeResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ChangeReplayBattleCommentRequest 
		{
			public int CharacterId;
			public string Comment;
			public System.Action<ChangeReplayBattleCommentResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The request takes only CharacterId. ListCharacterEquipment, ListCharacterItems,
		/// GetAllItems, LoginBonus and several other requests below have the same shape.
		/// </summary>
		public class CharacterUnlockedHoleListRequest 
		{
			public int CharacterId;
			public System.Action<CharacterUnlockedHoleListResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The hole is identified by a field named HoleId, while ConfirmHole, LockHole,
		/// DecideReplayBattleHole and SaveHolePlayRecord use MasterHoleCode. The names differ, so a
		/// value must go into the field this class declares.
		/// </summary>
		public class CheckClearHoleRequest 
		{
			public int CharacterId;
			public int HoleId;
			public System.Action<CheckClearHoleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The event field is named MasterTrialEventCode and paired with StageNumber.
		/// ConfirmTrialEventStageRequest names the same pairing TrialEventCode and
		/// TrialEventStageNumber, so the fields cannot be copied across by name.
		/// </summary>
		public class ClearTrialEventStageRequest 
		{
			public int CharacterId;
			public int MasterTrialEventCode;
			public int StageNumber;
			public System.Action<ClearTrialEventStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The stage is named StageNumber here, but ConfirmTrialStageRequest calls it
		/// TrialStageNumber.
		/// </summary>
		public class ClearTrialStageRequest 
		{
			public int CharacterId;
			public int StageNumber;
			public System.Action<ClearTrialStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// MergeCharacterItemIdList is a List&lt;int&gt;, so its entries cannot be null, but the
		/// list itself starts null. EnchantEquipmentRequest takes a single MergeCharacterItemId
		/// instead of a list.
		/// </summary>
		public class CombineEquipmentRequest 
		{
			public int CharacterId;
			public int BaseCharacterItemId;
			public List<int> MergeCharacterItemIdList;
			public System.Action<CombineEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Carries Code and Token strings and no character or user id. RestoreAccountRequest has
		/// the same two strings plus an Identifier string.
		/// </summary>
		public class ConfirmAccountRequest 
		{
			public string Code;
			public string Token;
			public System.Action<ConfirmAccountResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ConfirmHoleRequest 
		{
			public int CharacterId;
			public int MasterHoleCode;
			public System.Action<ConfirmHoleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ConfirmTrialEventStageRequest 
		{
			public int CharacterId;
			public int TrialEventCode;
			public int TrialEventStageNumber;
			public System.Action<ConfirmTrialEventStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ConfirmTrialStageRequest 
		{
			public int CharacterId;
			public int TrialStageNumber;
			public System.Action<ConfirmTrialStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Holds no input fields, only the two callbacks. GetMagicboxConfig, GetUserFlags,
		/// GetUserInfo, GetUserTotalPayCp, ListEnabledFeatures and ResetUser requests have the same
		/// shape.
		/// </summary>
		public class ConfirmUserAppRewardRequest 
		{
			public System.Action<ConfirmUserAppRewardResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// PurchaseData and Signature are two separate strings that this class neither parses nor
		/// compares. ConsumeIosReceiptRequest takes a single Receipt string instead.
		/// </summary>
		public class ConsumeAndroidReceiptRequest 
		{
			public int CharacterId;
			public string PurchaseData;
			public string Signature;
			public System.Action<ConsumeAndroidReceiptResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ConsumeIosReceiptRequest 
		{
			public int CharacterId;
			public string Receipt;
			public System.Action<ConsumeIosReceiptResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The room fields RoomName, RoomDisplayName, CreatorId and RoomState recur in the
		/// FinishRealtimeBattle, SaveRealtimeActivity and SaveRealtimeBattlePlayRecord requests.
		/// RealtimeBattleId is nullable in all four, so it can stay null rather than 0.
		/// </summary>
		public class CreateAndStartRealtimeBattleRequest 
		{
			public string RoomName;
			public string RoomDisplayName;
			public int CreatorId;
			public int RoomState;
			public System.Nullable<int> RealtimeBattleId;
			public int CharacterId;
			/// <summary>
			/// The hole set is named MasterRealtimeHoleSetCode here, while
			/// SaveRealtimeBattlePlayRecordRequest uses MasterHoleSetCode. Difficulty and HoleCount
			/// are bare ints with no range enforced by this class.
			/// </summary>
			public int MasterRealtimeHoleSetCode;
			public int Difficulty;
			public int HoleCount;
			/// <summary>
			/// The four seat ids are nullable here, so unused seats can stay null.
			/// FinishRealtimeBattleRequest declares its four ids as plain int, where an unset seat
			/// reads 0.
			/// </summary>
			public System.Nullable<int> FirstId;
			public System.Nullable<int> SecondId;
			public System.Nullable<int> ThirdId;
			public System.Nullable<int> FourthId;
			public System.Action<CreateAndStartRealtimeBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// MasterCharacterCode is a bare int, and this class enforces no range on it.
		/// </summary>
		public class CreateCharacterRequest 
		{
			public string Name;
			public int MasterCharacterCode;
			public System.Action<CreateCharacterResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// ExclusiveCharacterIds is a list of nullable ints that defaults to null, and
		/// MasterHoleSetCode is nullable. CreateReplayBattleRequest, by contrast, takes
		/// MasterHoleSetCode as a plain int, where unset means 0.
		/// </summary>
		public class CreateEncountReplayBattleRequest 
		{
			public int CharacterId;
			public List<System.Nullable<int>> ExclusiveCharacterIds;
			public System.Nullable<int> MasterHoleSetCode;
			public System.Action<CreateEncountReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Recommended and AutoApproval are nullable bools, so each has three states: true, false,
		/// or null when left unset.
		/// </summary>
		public class CreateGuildRequest 
		{
			public int CharacterId;
			public string Name;
			public string Comment;
			public System.Nullable<bool> Recommended;
			public System.Nullable<bool> AutoApproval;
			public System.Action<CreateGuildResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Stamp is a plain bool that starts false, separate from the Message string.
		/// </summary>
		public class CreateGuildMessageRequest 
		{
			public int GuildId;
			public int CharacterId;
			public string Message;
			public bool Stamp;
			public System.Action<CreateGuildMessageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class CreateGuildRequestApplyRequest 
		{
			public int GuildId;
			public int CharacterId;
			public System.Action<CreateGuildRequestApplyResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class CreateGuildRequestInviteRequest 
		{
			public int GuildId;
			public int CharacterId;
			public int InvitedCharacterId;
			public System.Action<CreateGuildRequestInviteResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class CreateReplayBattleRequest 
		{
			public int CharacterId;
			public int MasterHoleSetCode;
			public System.Action<CreateReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The user is identified by the LoginId string, not by a numeric id.
		/// DebugRemoveUserRequest and LoginLoginRequest use the same field name.
		/// </summary>
		public class DebugRegisterUserRequest 
		{
			public string LoginId;
			public string Nickname;
			public System.Action<DebugRegisterUserResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class DebugRemoveUserRequest 
		{
			public string LoginId;
			public System.Action<DebugRemoveUserResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class DecideReplayBattleHoleRequest 
		{
			public int CharacterId;
			public int ReplayBattleId;
			public int MasterHoleCode;
			public System.Action<DecideReplayBattleHoleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Level and SkillLevel are plain ints with no bounds here, and both read 0 if left unset.
		/// </summary>
		public class EditCharacterItemRequest 
		{
			public int CharacterId;
			public int CharacterItemId;
			public int Level;
			public int SkillLevel;
			public System.Action<EditCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Adds AutoKick to the nullable flags seen in CreateGuildRequest, so each of the three
		/// flags can be true, false or null. Name and Comment are plain strings that default to
		/// null.
		/// </summary>
		public class EditGuildRequest 
		{
			public int GuildId;
			public int CharacterId;
			public string Name;
			public string Comment;
			public System.Nullable<bool> AutoApproval;
			public System.Nullable<bool> AutoKick;
			public System.Nullable<bool> Recommended;
			public System.Action<EditGuildResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class EnchantEquipmentRequest 
		{
			public int CharacterId;
			public int BaseCharacterItemId;
			public int MergeCharacterItemId;
			public System.Action<EnchantEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// ClientTime is the only double in this file; every other numeric field is int or nullable
		/// int. CharacterId is nullable, so a report can be built without a character.
		/// </summary>
		public class ErrorReportRequest 
		{
			public string Message;
			public string Version;
			public System.Nullable<int> CharacterId;
			public double ClientTime;
			public string ErrorType;
			public System.Action<ErrorReportResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class FinishHoleRequest 
		{
			public int CharacterId;
			/// <summary>
			/// SessionKey is a string that also appears in the FinishNightmareStage,
			/// FinishTrialStage, FinishTrialEventStage and GiveupNightmareStage requests.
			/// </summary>
			public string SessionKey;
			public int StrokeCount;
			/// <summary>
			/// This field is spelled PlayPoints, while FinishNightmareStage, FinishTrialStage and
			/// FinishTrialEventStage use PlayPoint. Any code that maps fields by name must match
			/// each class's exact spelling.
			/// </summary>
			public int PlayPoints;
			public string PlayRecord;
			public System.Action<FinishHoleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class FinishNightmareStageRequest 
		{
			public int CharacterId;
			public string SessionKey;
			public int StrokeCount;
			public int PlayPoint;
			/// <summary>
			/// HoleRecords and PlayRecord are both strings, and this class does not define their
			/// format.
			/// </summary>
			public string HoleRecords;
			public string PlayRecord;
			public System.Action<FinishNightmareStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Holds four seats in First to Fourth order, with five int fields per seat: id, stroke
		/// count, play points, score and user id, twenty in all. A seat's values must share its
		/// position across all five groups. For example, the player in SecondId has
		/// SecondStrokeCount, SecondPlayPoints, SecondScore and SecondUserId.
		/// </summary>
		public class FinishRealtimeBattleRequest 
		{
			public string RoomName;
			public string RoomDisplayName;
			public int CreatorId;
			public int RoomState;
			public System.Nullable<int> RealtimeBattleId;
			public int CharacterId;
			public int FirstId;
			public int SecondId;
			public int ThirdId;
			public int FourthId;
			public int FirstStrokeCount;
			public int SecondStrokeCount;
			public int ThirdStrokeCount;
			public int FourthStrokeCount;
			public int FirstPlayPoints;
			public int SecondPlayPoints;
			public int ThirdPlayPoints;
			public int FourthPlayPoints;
			public int FirstScore;
			public int SecondScore;
			public int ThirdScore;
			public int FourthScore;
			public int FirstUserId;
			public int SecondUserId;
			public int ThirdUserId;
			public int FourthUserId;
			public System.Action<FinishRealtimeBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Matches FinishTrialStageRequest field for field, plus TrialEventCode. Result is a plain
		/// bool that starts false, and TrophyCount, PlayPoint and ClearTime are ints that default
		/// to 0.
		/// </summary>
		public class FinishTrialEventStageRequest 
		{
			public int CharacterId;
			public int TrialEventCode;
			public string SessionKey;
			public bool Result;
			public int TrophyCount;
			public int PlayPoint;
			public int ClearTime;
			public string PlayRecord;
			public System.Action<FinishTrialEventStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class FinishTrialStageRequest 
		{
			public int CharacterId;
			public string SessionKey;
			public bool Result;
			public int TrophyCount;
			public int PlayPoint;
			public int ClearTime;
			public string PlayRecord;
			public System.Action<FinishTrialStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// GachaCode and GachaDrawTypeCode are both bare ints, and this class does not relate one
		/// to the other.
		/// </summary>
		public class GachaExecuteRequest 
		{
			public int CharacterId;
			public int GachaCode;
			public int GachaDrawTypeCode;
			public System.Action<GachaExecuteResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// The caller is identified by the DeviceUniqueId and SnsId strings, with no numeric id.
		/// </summary>
		public class GameLoginRequest 
		{
			public string DeviceUniqueId;
			public string SnsId;
			public System.Action<GameLoginResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Carries UserId and CharacterId together, as do the GetScore, InsertAchievement,
		/// InsertMagicboxLogin and ListNotifications requests. MonitoridRequest carries UserId
		/// alone.
		/// </summary>
		public class GetAchievementRequest 
		{
			public int UserId;
			public int CharacterId;
			public System.Action<GetAchievementResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetAllItemsRequest 
		{
			public int CharacterId;
			public System.Action<GetAllItemsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetCharacterInfoRequest 
		{
			public int CharacterId;
			public System.Action<GetCharacterInfoResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetCharacterTrialProgressRequest 
		{
			public int CharacterId;
			public System.Action<GetCharacterTrialProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetDistributionSerialCodeRequest 
		{
			public int CharacterId;
			public int DistributionCode;
			public System.Action<GetDistributionSerialCodeResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetEventLogsRequest 
		{
			public int CharacterId;
			public System.Action<GetEventLogsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Keyed by GuildId alone, as are the ListGuildMembers and GetMembersTrialProgress
		/// requests.
		/// </summary>
		public class GetGuildInfoRequest 
		{
			public int GuildId;
			public System.Action<GetGuildInfoResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetMagicboxConfigRequest 
		{
			public System.Action<GetMagicboxConfigResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Shares both data fields, GuildId and TrialEventCode, with
		/// GetMembersTrialEventStageLogsRequest. GetMembersTrialStageLogsRequest takes
		/// TrialStageNumber in place of the event code.
		/// </summary>
		public class GetMembersTrialEventProgressRequest 
		{
			public int GuildId;
			public int TrialEventCode;
			public System.Action<GetMembersTrialEventProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetMembersTrialEventStageLogsRequest 
		{
			public int GuildId;
			public int TrialEventCode;
			public System.Action<GetMembersTrialEventStageLogsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetMembersTrialProgressRequest 
		{
			public int GuildId;
			public System.Action<GetMembersTrialProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetMembersTrialStageLogsRequest 
		{
			public int GuildId;
			public int TrialStageNumber;
			public System.Action<GetMembersTrialStageLogsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetNightmareRewardLogsRequest 
		{
			public int CharacterId;
			public System.Action<GetNightmareRewardLogsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetNightmareStageRecordRequest 
		{
			public int CharacterId;
			public int NightmareStageCode;
			public System.Action<GetNightmareStageRecordResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetReplayBattleRequest 
		{
			public int CharacterId;
			public int ReplayBattleId;
			public System.Action<GetReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetReplayBattleRankLogRequest 
		{
			public int CharacterId;
			public System.Action<GetReplayBattleRankLogResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetScoreRequest 
		{
			public int UserId;
			public int CharacterId;
			public System.Action<GetScoreResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTeamEventInfoRequest 
		{
			public int CharacterId;
			public int TeamEventCode;
			public System.Action<GetTeamEventInfoResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTeamEventProgressRequest 
		{
			public int CharacterId;
			public int TeamEventCode;
			public System.Action<GetTeamEventProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTokenRequest 
		{
			public string Identifier;
			public System.Action<GetTokenResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTournamentScoreRequest 
		{
			public int CharacterId;
			public int EventCode;
			public System.Action<GetTournamentScoreResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTrialEventProgressRequest 
		{
			public int CharacterId;
			public int TrialEventCode;
			public System.Action<GetTrialEventProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetTrialProgressRequest 
		{
			public int CharacterId;
			public System.Action<GetTrialProgressResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetUserFlagsRequest 
		{
			public System.Action<GetUserFlagsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetUserInfoRequest 
		{
			public System.Action<GetUserInfoResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GetUserTotalPayCpRequest 
		{
			public System.Action<GetUserTotalPayCpResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GiveupNightmareStageRequest 
		{
			public int CharacterId;
			public string SessionKey;
			public System.Action<GiveupNightmareStageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class GiveupReplayBattleRequest 
		{
			public int CharacterId;
			public int ReplayBattleId;
			public System.Action<GiveupReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class InsertAchievementRequest 
		{
			public int UserId;
			public int CharacterId;
			public string GoogleAchievementKey;
			/// <summary>
			/// GoogleAchievementKey and GoogleAchievementId are two separate strings, and both must
			/// be set independently.
			/// </summary>
			public string GoogleAchievementId;
			public System.Action<InsertAchievementResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class InsertMagicboxLoginRequest 
		{
			public int UserId;
			public int CharacterId;
			public string MbAccessToken;
			public System.Action<InsertMagicboxLoginResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class JoinGuildRequest 
		{
			public int CharacterId;
			public int GuildId;
			public System.Action<JoinGuildResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class KickMemberRequest 
		{
			public int GuildId;
			public int CharacterId;
			public int KickedCharacterId;
			public System.Action<KickMemberResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class LastEnabledCourseRequest 
		{
			public int CharacterId;
			public System.Action<LastEnabledCourseResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class LastGuildMessageRequest 
		{
			public int GuildId;
			public int CharacterId;
			public System.Action<LastGuildMessageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class LastOwnGuildMessageRequest 
		{
			public int CharacterId;
			public System.Action<LastOwnGuildMessageResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// AttachPoint is a bare int, and ListEquipmentByAttachPointRequest takes the same pair of
		/// fields.
		/// </summary>
		public class ListAvatarCustomizeByAttachPointRequest 
		{
			public int CharacterId;
			public int AttachPoint;
			public System.Action<ListAvatarCustomizeByAttachPointResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// StoreType is a bare int whose values are not defined here.
		/// </summary>
		public class ListBillingsRequest 
		{
			public int CharacterId;
			public int StoreType;
			public System.Action<ListBillingsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListCharacterEquipmentRequest 
		{
			public int CharacterId;
			public System.Action<ListCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListCharacterItemsRequest 
		{
			public int CharacterId;
			public System.Action<ListCharacterItemsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListEnabledFeaturesRequest 
		{
			public System.Action<ListEnabledFeaturesResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListEquipmentByAttachPointRequest 
		{
			public int CharacterId;
			public int AttachPoint;
			public System.Action<ListEquipmentByAttachPointResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Page is a plain int that defaults to 0. ListGuildMessages, ListOwnGuildMessages and
		/// ListPresentItems declare Page as nullable, so leaving it unset there gives null instead.
		/// </summary>
		public class ListGachaLogRequest 
		{
			public int CharacterId;
			public int Page;
			public System.Action<ListGachaLogResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListGuildInvitationsRequest 
		{
			public int CharacterId;
			public System.Action<ListGuildInvitationsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListGuildMembersRequest 
		{
			public int GuildId;
			public System.Action<ListGuildMembersResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListGuildMessagesRequest 
		{
			public int GuildId;
			public int CharacterId;
			public System.Nullable<int> Page;
			public System.Action<ListGuildMessagesResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListGuildRequestsRequest 
		{
			public int GuildId;
			public int CharacterId;
			public System.Action<ListGuildRequestsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListInvitableCharactersRequest 
		{
			public int CharacterId;
			public System.Action<ListInvitableCharactersResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// StartingRank is a plain int defaulting to 0, as it is in ListRankingRequest and
		/// ListReplayBattleRankingRequest.
		/// </summary>
		public class ListNightmareStageRankingRequest 
		{
			public int CharacterId;
			public int NightmareStageCode;
			public int StartingRank;
			public System.Action<ListNightmareStageRankingResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListNotificationsRequest 
		{
			public int UserId;
			public int CharacterId;
			public System.Action<ListNotificationsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListOwnGuildMessagesRequest 
		{
			public int CharacterId;
			public System.Nullable<int> Page;
			public System.Action<ListOwnGuildMessagesResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListPresentItemsRequest 
		{
			public int CharacterId;
			public System.Nullable<int> Page;
			public System.Action<ListPresentItemsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// RankingType and RankingGroupType are bare ints with no range enforced by this class.
		/// </summary>
		public class ListRankingRequest 
		{
			public int CharacterId;
			public int RankingType;
			public int RankingGroupType;
			public int StartingRank;
			public System.Action<ListRankingResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListRankingHistoryRequest 
		{
			public int CharacterId;
			public System.Action<ListRankingHistoryResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListReplayBattleRankingRequest 
		{
			public int CharacterId;
			public int StartingRank;
			public System.Action<ListReplayBattleRankingResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListStampsRequest 
		{
			public int CharacterId;
			public System.Action<ListStampsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// EventCode and PointType are bare ints, and GetTournamentScoreRequest shares the
		/// EventCode field.
		/// </summary>
		public class ListTournamentRankingsRequest 
		{
			public int CharacterId;
			public int EventCode;
			public int PointType;
			public System.Action<ListTournamentRankingsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListTradeShopLogRequest 
		{
			public int CharacterId;
			public System.Action<ListTradeShopLogResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ListTransferableGuildsRequest 
		{
			public int CharacterId;
			public System.Action<ListTransferableGuildsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class LockHoleRequest 
		{
			public int CharacterId;
			public int MasterHoleCode;
			public System.Action<LockHoleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class LoginBonusRequest 
		{
			public int CharacterId;
			public System.Action<LoginBonusResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// All four inputs are strings that start null. Version is also a field of
		/// ErrorReportRequest.
		/// </summary>
		public class LoginLoginRequest 
		{
			public string LoginId;
			public string Version;
			public string BaseLogin;
			public string DeviceInfo;
			public System.Action<LoginLoginResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class MatchingReplayBattleSecondSeasonRequest 
		{
			public int CharacterId;
			public System.Action<MatchingReplayBattleSecondSeasonResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class MonitoridRequest 
		{
			public int UserId;
			public System.Action<MonitoridResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class RankingTopRequest 
		{
			public int CharacterId;
			public System.Action<RankingTopResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Selects presents only by ReceiveTypeCode, whereas ReceivePresentItemRequest names them
		/// explicitly through PresentIds.
		/// </summary>
		public class ReceiveAllPresentItemRequest 
		{
			public int CharacterId;
			public int ReceiveTypeCode;
			public System.Action<ReceiveAllPresentItemResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ReceivePresentItemRequest 
		{
			public int CharacterId;
			/// <summary>
			/// PresentIds is a List&lt;int&gt;, so its entries cannot be null, but the list starts
			/// null until assigned.
			/// </summary>
			public List<int> PresentIds;
			public System.Action<ReceivePresentItemResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class RecommendedGuildsRequest 
		{
			public int CharacterId;
			public System.Action<RecommendedGuildsResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class RejectGuildRequestRequest 
		{
			public int CharacterId;
			public System.Nullable<int> GuildRequestId;
			public System.Action<RejectGuildRequestResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Amount is a plain int, and its type places no limit on sign or size.
		/// </summary>
		public class RemoveCharacterItemRequest 
		{
			public int CharacterId;
			public int MasterItemCode;
			public int Amount;
			public System.Action<RemoveCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ResetCharacterRequest 
		{
			public int CharacterId;
			public System.Action<ResetCharacterResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class ResetUserRequest 
		{
			public System.Action<ResetUserResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class RestoreAccountRequest 
		{
			public string Code;
			public string Token;
			public string Identifier;
			public System.Action<RestoreAccountResponse> Success;
			public RpcErrorHandler Error;
		}
		
		public class RetireAllUnfinishedReplayBattleRequest 
		{
			public int CharacterId;
			public System.Action<RetireAllUnfinishedReplayBattleResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Ties a PlayRecord string to a replay battle and a hole, with ReplayBattleId,
		/// MasterHoleCode and CharacterId all plain ints.
		/// </summary>
		public class SaveHolePlayRecordRequest 
		{
			public int ReplayBattleId;
			public int MasterHoleCode;
			public int CharacterId;
			public string PlayRecord;
			public System.Action<SaveHolePlayRecordResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Only this room-bearing request declares CreatorId and RoomState nullable. Param1 to
		/// Param3 and ActivityType are free-form strings that this class does not interpret.
		/// </summary>
		public class SaveRealtimeActivityRequest 
		{
			public string RoomName;
			public string RoomDisplayName;
			public System.Nullable<int> CreatorId;
			public System.Nullable<int> RoomState;
			public System.Nullable<int> RealtimeBattleId;
			public int CharacterId;
			public string Param1;
			public string Param2;
			public string Param3;
			public string ActivityType;
			public System.Action<SaveRealtimeActivityResponse> Success;
			public RpcErrorHandler Error;
		}
		
		/// <summary>
		/// Pairs MasterHoleSetCode with a single MasterHoleCode and records that hole's
		/// StrokeCount, Score, PlayPoints and RingCount as plain ints defaulting to 0. CreatorId
		/// and RoomState are plain ints here, unlike in SaveRealtimeActivityRequest.
		/// </summary>
		public class SaveRealtimeBattlePlayRecordRequest 
		{
			public string RoomName;
			public string RoomDisplayName;
			public int CreatorId;
			public int RoomState;
			public System.Nullable<int> RealtimeBattleId;
			public int CharacterId;
			public int MasterHoleSetCode;
			public int MasterHoleCode;
			public string PlayRecord;
			public int StrokeCount;
			public int Score;
			public int PlayPoints;
			public int RingCount;
			public System.Action<SaveRealtimeBattlePlayRecordResponse> Success;
			public RpcErrorHandler Error;
		}
	}
}
