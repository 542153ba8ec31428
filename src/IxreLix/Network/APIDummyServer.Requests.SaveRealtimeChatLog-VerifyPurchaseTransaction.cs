/*
 * Declares the input shapes for a run of API calls, nested inside the partial APIDummyServer
 * class. Each request class pairs the call's parameters with two callback fields. Success is an
 * Action that takes the response class of the same name (SaveRealtimeChatLogRequest takes
 * SaveRealtimeChatLogResponse, and so on), and Error is an RpcErrorHandler. The classes hold only
 * public fields and no logic. A caller fills in the parameters and both callbacks before handing
 * the object on, and whatever runs the call decides which callback to invoke.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network
{
	public partial class APIDummyServer : APIInterface
	{
		public class SaveRealtimeChatLogRequest
		{
			public string RoomName;
			public string RoomDisplayName;
			public int CreatorId;
			public int RoomState;
			/// <summary>
			/// Nullable, unlike the other ids in this request, so a chat log can be saved with no
			/// battle id attached.
			/// </summary>
			public int? RealtimeBattleId;
			public int CharacterId;
			public int SpokeAt;
			public string ChatType;
			public string Message;
			/// <summary>
			/// Held as one string rather than a list of ints like
			/// SellCharacterEquipmentRequest.CharacterItemList, so any encoding of several ids is
			/// left to whoever fills it.
			/// </summary>
			public string OtherMemberIds;
			/// <summary>
			/// The response passed to this callback carries only a nullable InSession flag.
			/// </summary>
			public Action<SaveRealtimeChatLogResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SaveStampPositionRequest
		{
			public int CharacterId;
			/// <summary>
			/// Entries are int?, so a slot in this list may hold null instead of a stamp code, and
			/// iteration has to allow for that.
			/// </summary>
			public List<int?> StampCodes;
			/// <summary>
			/// SaveStampPositionResponse reports a nullable Success, so null is a third outcome
			/// besides true and false.
			/// </summary>
			public Action<SaveStampPositionResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SaveTranshipmentPasswordRequest
		{
			public string Token;
			public Action<SaveTranshipmentPasswordResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SaveTutorialProgressRequest
		{
			public int TutorialStep;
			public Action<SaveTutorialProgressResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SearchGuildRequest
		{
			public int CharacterId;
			public string Name;
			public Action<SearchGuildResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SelectCharacterRequest
		{
			public int CharacterId;
			public Action<SelectCharacterResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SellCharacterEquipmentRequest
		{
			public int CharacterId;
			/// <summary>
			/// Takes several item ids in one request, whereas SellCharacterItemRequest names a
			/// single item plus an Amount.
			/// </summary>
			public List<int> CharacterItemList;
			public Action<SellCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SellCharacterItemRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public int Amount;
			public Action<SellCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SendRewardRequest
		{
			public int UserId;
			public int CharacterId;
			/// <summary>
			/// Total is an int here, while SendRewardResponse returns its Amount as a string.
			/// </summary>
			public int Total;
			public Action<SendRewardResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SetUserFlagRequest
		{
			public string Key;
			public string Value;
			public Action<SetUserFlagResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SnsActivateRequest
		{
			/// <summary>
			/// SnsActivateRequest and SnsLoginRequest have identical fields; only their Success
			/// callback types differ, and both of those responses carry just a string Status.
			/// </summary>
			public string DeviceUniqueId;
			public string SnsId;
			public Action<SnsActivateResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SnsLoginRequest
		{
			public string DeviceUniqueId;
			public string SnsId;
			public Action<SnsLoginResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartHoleRequest
		{
			public int CharacterId;
			public int MasterHoleCode;
			/// <summary>
			/// StartHoleResponse hands back Started, a SessionKey and a CharacterHoleInfo together.
			/// </summary>
			public Action<StartHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartNightmareStageRequest
		{
			public int CharacterId;
			public int NightmareStageCode;
			/// <summary>
			/// StartNightmareStageResponse also returns a SessionKey, alongside an Allowed flag.
			/// </summary>
			public string SessionKey;
			public Action<StartNightmareStageResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartReplayBattleHoleRequest
		{
			public int CharacterId;
			public int ReplayBattleId;
			public int MasterHoleCode;
			public Action<StartReplayBattleHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartTrialEventStageRequest
		{
			public int CharacterId;
			public int TrialEventCode;
			public int TrialEventStageNumber;
			public Action<StartTrialEventStageResponse> Success;
			public RpcErrorHandler Error;
		}

		public class StartTrialStageRequest
		{
			public int CharacterId;
			public int TrialStageNumber;
			public Action<StartTrialStageResponse> Success;
			public RpcErrorHandler Error;
		}

		public class SwitchLockCharacterEquipmentRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public Action<SwitchLockCharacterEquipmentResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UnlockAllHolesRequest
		{
			public int CharacterId;
			/// <summary>
			/// Unlike UnlockHoleRequest, this names no hole code, only the character.
			/// </summary>
			public Action<UnlockAllHolesResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UnlockHoleRequest
		{
			public int CharacterId;
			public int MasterHoleCode;
			public Action<UnlockHoleResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UnlockedHoleListRequest
		{
			public int CharacterId;
			public Action<UnlockedHoleListResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UseCharacterItemRequest
		{
			public int CharacterId;
			public int CharacterItemId;
			public Action<UseCharacterItemResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UseInviteCodeRequest
		{
			public int CharacterId;
			public string InviteCode;
			public Action<UseInviteCodeResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UsePassCodeRequest
		{
			public int CharacterId;
			public string PassCode;
			public Action<UsePassCodeResponse> Success;
			public RpcErrorHandler Error;
		}

		public class UseSerialCodeRequest
		{
			public int CharacterId;
			public string SerialCode;
			public Action<UseSerialCodeResponse> Success;
			public RpcErrorHandler Error;
		}

		public class VerifyPurchaseTransactionRequest
		{
			/// <summary>
			/// Carries both UserId and CharacterId; SendRewardRequest is the only other request in
			/// this set that does.
			/// </summary>
			public int UserId;
			public int CharacterId;
			public string ProductId;
			public Action<VerifyPurchaseTransactionResponse> Success;
			public RpcErrorHandler Error;
		}
	}
}
