/*
 * Answers every APIInterface call in memory from two pieces of shared state: an optional RpcError
 * set by SetDummyError, and a dictionary of positional value lists set by SetDummySuccess under
 * each call's literal name. Each call comes as a short overload, which forwards to a long overload
 * and passes null for the error handler, the cancel check and the progress report. The long
 * overload is an iterator, so nothing in it runs until its first MoveNext. At that step it asks
 * HandleError whether an error is set; if not, it reads its list, casts each element by index into
 * a new response and passes that response to success. Both pieces of state are read at that step
 * rather than when the call is made, so all setup must be in place before the iterator is stepped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxreLix.Network
{
	/// <summary>
	/// Test double for APIInterface. Each call answers from state set up beforehand: if an error is
	/// set, every call reports it; otherwise it builds the response from the values stored under
	/// the call's name.
	/// </summary>
	public class APIDummy : APIInterface
	{
		//! エラー時のエラーハンドラ
		public RpcErrorHandler ErrorHandler { get; set;}
		
		//! BaseURL
		public string BaseUrl { get; set; }

		//! ロガー
		public RpcLogger Logger { get; set; }

		// 成功時の値を保存する辞書
		private Dictionary<string, ArrayList> dummySuccess = new Dictionary<string, ArrayList>();

		/**
		 * サーバ通信の共通パラメータに追加する
		 */
		public void AddCommonParameter(string key, string value)
		{
		}
		
		/**
		 * サーバ通信の共通パラメータから消す
		 */
		public string RemoveCommonParameter(string key)
		{
			// Nothing is stored by AddCommonParameter, so this always returns string.Empty,
			// whatever the key.
			return string.Empty;
		}

		// レスポンスヘッダが返ってきた時に呼ばれる。呼んでくれるかはHTTPレイヤー次第
		public ResponseHeadersReceived OnResponseHeadersReceived { get; set; }

		/**
 		* コンストラクタ
 		*/
		public APIDummy()
		{	
		}

		/**
		 * 成功時の戻り値を設定する
		 */
		public void SetDummySuccess(string functionName, ArrayList success)
		{
			// Dictionary.Add throws ArgumentException when the name is already registered, so each
			// call name can be set only once per instance.
			dummySuccess.Add(functionName, success);
		}

		/// <summary>
		/// Throws KeyNotFoundException when SetDummySuccess was never called for this name. Every
		/// call below that reads stored values needs that setup first.
		/// </summary>
		private ArrayList GetDummySuccess(string functionName)
		{
			// The list is handed out as stored and is not copied, so later edits to it change what
			// the next call returns.
			return dummySuccess[functionName];
		}

		// エラー情報
		RpcError error = null;
		/// <summary>
		/// The error is kept until replaced. While it is non-null, every call reports it and calls
		/// no success callback. Pass null to go back to success responses.
		/// </summary>
		public void SetDummyError(RpcError error)
		{
			// The parameter hides the field of the same name, so the assignment reaches the field
			// only through this.; without it the parameter would be assigned to itself. Iterators
			// that were created earlier but not yet stepped also see the new value, because
			// HandleError reads the field only when an iterator takes its first step.
			this.error = error;
		}		
		/// <summary>
		/// True whenever an error has been set and not cleared with null.
		/// </summary>
		private bool IsError
		{
			// Each iterator reads this once, on its first step. An error set after that step has
			// no effect on an iterator that has already run.
			get { return !(error == null);}
		}
				
		/**
		 * バージョン確認
		 */
		public IEnumerator CheckVersion(int? os, int version, Action<CheckVersionResponse> success)
		{
			// The short overloads only build the iterator and run nothing. The success or error
			// callback fires on the first MoveNext, which Unity's StartCoroutine performs.
			return CheckVersion(os, version, success, null, null, null);
		}

		/// <summary>
		/// All long overloads follow one pattern. On the first MoveNext they report the stored
		/// error, or call success synchronously with values cast from the stored list by position,
		/// then yield null once. throwIfCancelRequested and reportProgress are never invoked.
		/// </summary>
		public IEnumerator CheckVersion(int? os, int version, Action<CheckVersionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Inside the long overloads, the name error refers to the RpcErrorHandler parameter,
			// which hides the RpcError field. HandleError receives that handler and reads the
			// stored RpcError itself. A true result skips the whole block, so no stored list is
			// looked up and no cast is attempted.
			if (!HandleError(error))
			{
				// Register "CheckVersion" with [ApiUrl string, AssetUrl string], in that order.
				var arguments = GetDummySuccess("CheckVersion");
				// Each cast must match the boxed element's type exactly. Unboxing with (int) or
				// (bool) throws InvalidCastException on other numeric types and
				// NullReferenceException on null. Nullable and reference casts accept null.
				success(new CheckVersionResponse{
					ApiUrl = (string)(arguments[0]) ,
					AssetUrl = (string)(arguments[1]) ,
				});
			}
			// The single yield makes the coroutine finish one step after the callback has already
			// run.
			yield return null;
		}
				
		/**
		 * ログイン
		 */
		public IEnumerator Login(string token, Action<LoginResponse> success)
		{
			// Example: with no error set and SetDummySuccess("Login", new ArrayList { info }) done
			// beforehand, stepping the iterator returned here hands success a LoginResponse whose
			// UserInfo is info.
			return Login(token, success, null, null, null);
		}

		public IEnumerator Login(string token, Action<LoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Needs "Login" registered with [UserInfo].
				var arguments = GetDummySuccess("Login");
				// success is invoked without a null check. A null success delegate therefore
				// throws NullReferenceException here, after the lookup and the cast have already
				// succeeded.
				success(new LoginResponse{
					UserInfo = (UserInfo)(arguments[0]) ,
				});
			}
			// This line is reached only if the lookup, the casts and the success callback all
			// completed. An exception thrown before it propagates out of the first MoveNext
			// instead, and the iterator never yields. In a Unity coroutine, yield return null
			// resumes on the next frame.
			yield return null;
		}
				
		/**
		 * ログアウト
		 */
		public IEnumerator Logout(Action<LogoutResponse> success)
		{
			// Example: after SetDummyError(err) with ErrorHandler set, stepping this iterator
			// calls ErrorHandler once with err's ErrorType, Code, Message and TargetScene, and
			// success is never called.
			return Logout(success, null, null, null);
		}

		/// <summary>
		/// The response is built without any stored values, so failures can come only from the
		/// error path or from the success delegate itself.
		/// </summary>
		public IEnumerator Logout(Action<LogoutResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Reads no stored values, so "Logout" needs no SetDummySuccess entry.
			if (!HandleError(error))
			{
				// Each step of each iterator creates a new LogoutResponse, so two iterators never
				// share one response object.
				success(new LogoutResponse{
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクタ名が使用できるかどうかとwordfilter(worldword)を確認する
		 */
		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success)
		{
			// Setup example: SetDummySuccess("SanitizeCharacterName", new ArrayList { "abc" })
			// makes each stepped call report SanitizedName "abc". Storing null instead gives a
			// null SanitizedName, because the string cast accepts null.
			return SanitizeCharacterName(name, success, null, null, null);
		}

		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Needs "SanitizeCharacterName" with [string]. The name argument is ignored, so
				// the result never depends on the input.
				var arguments = GetDummySuccess("SanitizeCharacterName");
				success(new SanitizeCharacterNameResponse{
					SanitizedName = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * Tapゲーム開始
		 */
		public IEnumerator TapGameStart(Action<TapGameStartResponse> success)
		{
			// Even though no key is read, an error set through SetDummyError still decides the
			// outcome here, since HandleError runs first.
			return TapGameStart(success, null, null, null);
		}

		public IEnumerator TapGameStart(Action<TapGameStartResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Reads no stored values, so "TapGameStart" needs no entry.
			if (!HandleError(error))
			{
				success(new TapGameStartResponse{
				});
			}
			yield return null;
		}
				
		/**
		 * 動画広告を見たログ保存のためのエンドポイント
		 */
		public IEnumerator VideoEventLog(int userId, int characterId, int status, Action<VideoEventLogResponse> success)
		{
			return VideoEventLog(userId, characterId, status, success, null, null, null);
		}

		public IEnumerator VideoEventLog(int userId, int characterId, int status, Action<VideoEventLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Status is cast to string, so the stored element must be a string or null.
				var arguments = GetDummySuccess("VideoEventLog");
				// Example: storing new ArrayList { 1 } throws InvalidCastException here, because a
				// boxed int cannot be cast to string. Store "1" to get Status "1".
				success(new VideoEventLogResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 加入申請を承認する
		 */
		public IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, Action<AcceptGuildRequestResponse> success)
		{
			return AcceptGuildRequest(characterId, guildRequestId, success, null, null, null);
		}

		public IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Success uses a non-nullable bool cast, so a null element throws here.
				var arguments = GetDummySuccess("AcceptGuildRequest");
				// Example: a stored [true] gives Success true. A stored [1] throws
				// InvalidCastException, because a boxed int does not unbox as bool.
				success(new AcceptGuildRequestResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アイテムを追加する
		 */
		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success)
		{
			return AddCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
		}

		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// The element must be a List<CharacterItemInfo>. A List of another element type
				// fails the cast.
				var arguments = GetDummySuccess("AddCharacterItem");
				// Items receives the stored list object itself. Adding to response.Items inside
				// the callback therefore also changes what the next AddCharacterItem call returns.
				success(new AddCharacterItemResponse{
					Items = (List<CharacterItemInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アプリ権限の取得(ガチャ無料1回の時)
		 */
		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success)
		{
			return ApplyUserAppReward(appRewardCode, success, null, null, null);
		}

		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// int? accepts a boxed int or null, but not a boxed long.
				var arguments = GetDummySuccess("ApplyUserAppReward");
				// Example: new ArrayList { 3 } gives AppRewardCode 3, and new ArrayList { null }
				// gives null. An int? variable that holds a value is boxed as a plain int when it
				// is added to the list, so either form works.
				success(new ApplyUserAppRewardResponse{
					AppRewardCode = (int?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リクエストを承認する
		 */
		public IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, Action<ApproveGuildRequestResponse> success)
		{
			return ApproveGuildRequest(characterId, guildRequestId, success, null, null, null);
		}

		public IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ApproveGuildRequest");
				// Uses the same single-bool layout as AcceptGuildRequest but under its own key.
				// Registering only one of the two names leaves the other throwing
				// KeyNotFoundException at lookup.
				success(new ApproveGuildRequestResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ガチャの表示用情報を返す
		 */
		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success)
		{
			// Setup example: new ArrayList { new List<int?> { 1, null, 3 } }. Null entries inside
			// the list are allowed because its element type is nullable.
			return BoxGachaContents(characterId, gachaCode, success, null, null, null);
		}

		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("BoxGachaContents");
				// Element 0 must be exactly List<int?>. A List<int> fails the cast.
				success(new BoxGachaContentsResponse{
					BoxContents = (List<int?>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ガチャの取得状態をリセットする
		 */
		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success)
		{
			return BoxGachaReset(characterId, gachaCode, success, null, null, null);
		}

		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("BoxGachaReset");
				// Reset is a non-nullable bool, so the element must be a boxed bool. A bool?
				// variable that holds a value also works, because boxing it produces a boxed bool.
				success(new BoxGachaResetResponse{
					Reset = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ガチャの取得状態を返す
		 */
		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success)
		{
			return BoxGachaStatus(characterId, gachaCode, success, null, null, null);
		}

		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Expects [BoxTotal List<int?>, BoxContents List<int?>].
				var arguments = GetDummySuccess("BoxGachaStatus");
				// Both elements may be the same list instance. The response then holds one list
				// under both BoxTotal and BoxContents, and a change made through either field is
				// seen through the other.
				success(new BoxGachaStatusResponse{
					BoxTotal = (List<int?>)(arguments[0]) ,
					BoxContents = (List<int?>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ミニショップで商品を購入する
		 */
		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success)
		{
			return BuyShopItem(characterId, lineupCode, priceCp, success, null, null, null);
		}

		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("BuyShopItem");
				// Expects [List<CharacterItemInfo>, UserInfo, CharacterInfo]. A list with fewer
				// elements throws ArgumentOutOfRangeException.
				success(new BuyShopItemResponse{
					CharacterItems = (List<CharacterItemInfo>)(arguments[0]) ,
					UserInfo = (UserInfo)(arguments[1]) ,
					CharacterInfo = (CharacterInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドショップで商品を購入する
		 */
		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success)
		{
			return BuyTradeShop(characterId, lineupCode, success, null, null, null);
		}

		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("BuyTradeShop");
				// Here CharacterItems takes a single CharacterItemInfo, not a list, unlike
				// BuyShopItem.
				success(new BuyTradeShopResponse{
					CharacterItems = (CharacterItemInfo)(arguments[0]) ,
					UserInfo = (UserInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター申請のキャンセル
		 */
		public IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, Action<CancelGuildRequestResponse> success)
		{
			return CancelGuildRequest(characterId, guildRequestId, success, null, null, null);
		}

		public IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, Action<CancelGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CancelGuildRequest");
				// Storing [false] delivers Success false through success. This is separate from
				// the error path: HandleError returns false and no handler is called.
				success(new CancelGuildRequestResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アバターの外見（髪のメイン装備と顔のメイン装備）変更
		 */
		public IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, Action<ChangeAvatarCustomizeResponse> success)
		{
			return ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, null, null, null);
		}

		/// <summary>
		/// Both customize ids are int? and may be null. The response depends only on element 0,
		/// which must be a CharacterEquipmentInfo.
		/// </summary>
		public IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ChangeAvatarCustomize");
				success(new ChangeAvatarCustomizeResponse{
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター装備変更
		 */
		public IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, Action<ChangeCharacterEquipmentResponse> success)
		{
			// Passes all fifteen slot arguments through unchanged. The dummy ignores them, so
			// their order affects only the signature.
			return ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, null, null, null);
		}

		/// <summary>
		/// The sub-item lists are List&lt;int?&gt; and are never enumerated, so null lists and
		/// lists containing null are accepted without error.
		/// </summary>
		public IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Only one element is read, whatever slots were passed in.
				var arguments = GetDummySuccess("ChangeCharacterEquipment");
				success(new ChangeCharacterEquipmentResponse{
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター名変更
		 */
		public IEnumerator ChangeCharacterName(int characterId, string name, Action<ChangeCharacterNameResponse> success)
		{
			return ChangeCharacterName(characterId, name, success, null, null, null);
		}

		public IEnumerator ChangeCharacterName(int characterId, string name, Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ChangeCharacterName");
				// Example: SetDummySuccess("ChangeCharacterName", new ArrayList { info }) returns
				// info whatever name was requested. The new name appears in the response only if
				// the stored CharacterInfo already carries it.
				success(new ChangeCharacterNameResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドメンバーの権限を変更する
		 */
		public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, Action<ChangeMembershipTypeResponse> success)
		{
			return ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, null, null, null);
		}

		public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ChangeMembershipType");
				// The key must be exactly "ChangeMembershipType". A string-keyed Dictionary with
				// the default comparer is case-sensitive, so "changeMembershipType" would not
				// match.
				success(new ChangeMembershipTypeResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイコメント変更
		 */
		public IEnumerator ChangeReplayBattleComment(int characterId, string comment, Action<ChangeReplayBattleCommentResponse> success)
		{
			return ChangeReplayBattleComment(characterId, comment, success, null, null, null);
		}

		/// <summary>
		/// Example: storing [info, null] gives a null IsReplaced. The CharacterInfo must be at
		/// index 0 and the nullable flag at index 1.
		/// </summary>
		public IEnumerator ChangeReplayBattleComment(int characterId, string comment, Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ChangeReplayBattleComment");
				// Expects [CharacterInfo, bool? IsReplaced].
				success(new ChangeReplayBattleCommentResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
					IsReplaced = (bool?)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アンロックされたホールの一覧
		 */
		public IEnumerator CharacterUnlockedHoleList(int characterId, Action<CharacterUnlockedHoleListResponse> success)
		{
			return CharacterUnlockedHoleList(characterId, success, null, null, null);
		}

		public IEnumerator CharacterUnlockedHoleList(int characterId, Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CharacterUnlockedHoleList");
				// Reads the same element type as UnlockedHoleList but under its own key. Each name
				// needs its own SetDummySuccess, even when both are given the same list.
				success(new CharacterUnlockedHoleListResponse{
					UnlockedHoles = (List<CharacterHoleInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールがクリアされたかどうかを確認する
		 */
		public IEnumerator CheckClearHole(int characterId, int holeId, Action<CheckClearHoleResponse> success)
		{
			return CheckClearHole(characterId, holeId, success, null, null, null);
		}

		public IEnumerator CheckClearHole(int characterId, int holeId, Action<CheckClearHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CheckClearHole");
				// Status is a string here. VerifyPurchaseTransaction and the two Consume*Receipt
				// calls read Status as an int, so their stored values cannot be reused here
				// unchanged.
				success(new CheckClearHoleResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 指定したトライアルイベントのステージをクリアした
		 */
		public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, Action<ClearTrialEventStageResponse> success)
		{
			return ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, null, null, null);
		}

		public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ClearTrialEventStage");
				// Reads one bool from its own key. Neither the event code nor the stage number
				// selects between stored values.
				success(new ClearTrialEventStageResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * トライアルのプログレスを返す
		 */
		public IEnumerator ClearTrialStage(int characterId, int stageNumber, Action<ClearTrialStageResponse> success)
		{
			return ClearTrialStage(characterId, stageNumber, success, null, null, null);
		}

		public IEnumerator ClearTrialStage(int characterId, int stageNumber, Action<ClearTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ClearTrialStage");
				// Registered separately from ClearTrialEventStage even though the layout is the
				// same single bool.
				success(new ClearTrialStageResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * メイン装備素材を使用してメイン装備に経験値を追加する
		 */
		public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success)
		{
			return CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, null, null, null);
		}

		/// <summary>
		/// mergeCharacterItemIdList is a List&lt;int&gt;, not the List&lt;int?&gt; used by the
		/// equipment slot calls. Its contents have no effect on the two returned objects, which
		/// come from indexes 0 and 1.
		/// </summary>
		public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CombineEquipment");
				// Expects [CharacterItemInfo, CharacterEquipmentInfo].
				success(new CombineEquipmentResponse{
					CharacterItemInfo = (CharacterItemInfo)(arguments[0]) ,
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アカウントを引き継ぐ
		 */
		public IEnumerator ConfirmAccount(string code, string token, Action<ConfirmAccountResponse> success)
		{
			return ConfirmAccount(code, token, success, null, null, null);
		}

		/// <summary>
		/// Example: new ArrayList { true, 12, "name" } sets Success true, CharacterLevel 12 and
		/// CharacterName "name". new ArrayList { true, 12L, "name" } throws at the level, because
		/// 12L is a boxed long.
		/// </summary>
		public IEnumerator ConfirmAccount(string code, string token, Action<ConfirmAccountResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConfirmAccount");
				// Expects [bool? Success, int CharacterLevel, string CharacterName].
				// CharacterLevel must be a boxed int and never null.
				success(new ConfirmAccountResponse{
					Success = (bool?)(arguments[0]) ,
					CharacterLevel = (int)(arguments[1]) ,
					CharacterName = (string)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールをソフト解放する
		 */
		public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success)
		{
			return ConfirmHole(characterId, masterHoleCode, success, null, null, null);
		}

		public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConfirmHole");
				// The stored CharacterHoleInfo comes back for any masterHoleCode. Confirming two
				// different holes returns the same object both times, and the key cannot be
				// registered again with a second object because SetDummySuccess rejects
				// duplicates.
				success(new ConfirmHoleResponse{
					CharacterHoleInfo = (CharacterHoleInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ開始確認
		 */
		public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success)
		{
			return ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConfirmTrialEventStage");
				// Allowed is a plain bool. Storing [false] delivers a refusal through success
				// rather than through the error handler.
				success(new ConfirmTrialEventStageResponse{
					Allowed = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ開始確認
		 */
		public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success)
		{
			return ConfirmTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConfirmTrialStage");
				// Uses the same single-bool layout as ConfirmTrialEventStage under a separate key.
				success(new ConfirmTrialStageResponse{
					Allowed = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーのアプリ権限の確定(このAPI叩いた時にガチャ無料1回)
		 */
		public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success)
		{
			return ConfirmUserAppReward(success, null, null, null);
		}

		public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConfirmUserAppReward");
				// Same nullable code layout as ApplyUserAppReward, but with no request values. A
				// stored [null] gives a null AppRewardCode without an exception.
				success(new ConfirmUserAppRewardResponse{
					AppRewardCode = (int?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * レシートの消費確認
		 */
		public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, Action<ConsumeAndroidReceiptResponse> success)
		{
			return ConsumeAndroidReceipt(characterId, purchaseData, signature, success, null, null, null);
		}

		/// <summary>
		/// Status is unboxed as an int, so new ArrayList { 0, "id", user } works, but a status
		/// stored as "0" throws InvalidCastException.
		/// </summary>
		public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, Action<ConsumeAndroidReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConsumeAndroidReceipt");
				// Expects [int Status, string ProductId, UserInfo]. The receipt arguments are
				// ignored.
				success(new ConsumeAndroidReceiptResponse{
					Status = (int)(arguments[0]) ,
					ProductId = (string)(arguments[1]) ,
					UserInfo = (UserInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * レシートの消費確認
		 */
		public IEnumerator ConsumeIosReceipt(int characterId, string receipt, Action<ConsumeIosReceiptResponse> success)
		{
			return ConsumeIosReceipt(characterId, receipt, success, null, null, null);
		}

		/// <summary>
		/// The element types match the Android call, but the string at index 1 fills TransactionId
		/// rather than ProductId. One ArrayList instance can be registered under both keys.
		/// </summary>
		public IEnumerator ConsumeIosReceipt(int characterId, string receipt, Action<ConsumeIosReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ConsumeIosReceipt");
				// Expects [int Status, string TransactionId, UserInfo].
				success(new ConsumeIosReceiptResponse{
					Status = (int)(arguments[0]) ,
					TransactionId = (string)(arguments[1]) ,
					UserInfo = (UserInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リアルタイムバトル開始
		 */
		public IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, Action<CreateAndStartRealtimeBattleResponse> success)
		{
			return CreateAndStartRealtimeBattle(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterRealtimeHoleSetCode, difficulty, holeCount, firstId, secondId, thirdId, fourthId, success, null, null, null);
		}

		/// <summary>
		/// Example: [null, 7] gives InSession null and RealtimeBattleId 7. [true, null] throws
		/// NullReferenceException when index 1 is unboxed, and none of the thirteen request values
		/// changes either field.
		/// </summary>
		public IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, Action<CreateAndStartRealtimeBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateAndStartRealtimeBattle");
				// Expects [bool? InSession, int RealtimeBattleId]. Element 1 must be a non-null
				// boxed int.
				success(new CreateAndStartRealtimeBattleResponse{
					InSession = (bool?)(arguments[0]) ,
					RealtimeBattleId = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター作成
		 */
		public IEnumerator CreateCharacter(string name, int masterCharacterCode, Action<CreateCharacterResponse> success)
		{
			return CreateCharacter(name, masterCharacterCode, success, null, null, null);
		}

		public IEnumerator CreateCharacter(string name, int masterCharacterCode, Action<CreateCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateCharacter");
				// CharacterId must be a boxed int. Example: [42] gives CharacterId 42, and neither
				// name nor masterCharacterCode changes it.
				success(new CreateCharacterResponse{
					CharacterId = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ランキング用リプレイバトル作成
		 */
		public IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, Action<CreateEncountReplayBattleResponse> success)
		{
			return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, null, null, null);
		}

		public IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, Action<CreateEncountReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Storing one ReplayBattleInfo at both indexes makes the player field and the
				// opponent field the same object.
				var arguments = GetDummySuccess("CreateEncountReplayBattle");
				// Both elements are ReplayBattleInfo: the first is the player's battle, the second
				// the opponent's.
				success(new CreateEncountReplayBattleResponse{
					ReplayBattleInfo = (ReplayBattleInfo)(arguments[0]) ,
					OpponentBattleInfo = (ReplayBattleInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドを作成する
		 */
		public IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, Action<CreateGuildResponse> success)
		{
			return CreateGuild(characterId, name, comment, recommended, autoApproval, success, null, null, null);
		}

		public IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, Action<CreateGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateGuild");
				// The guild name, comment and flags are not applied to the stored GuildInfo. The
				// object at index 0 is returned as it was registered.
				success(new CreateGuildResponse{
					GuildInfo = (GuildInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドメッセージを作成する
		 */
		public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, Action<CreateGuildMessageResponse> success)
		{
			return CreateGuildMessage(guildId, characterId, message, stamp, success, null, null, null);
		}

		public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, Action<CreateGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateGuildMessage");
				// stamp is a plain bool and message may be null. Only element 0 of the stored list
				// reaches the callback.
				success(new CreateGuildMessageResponse{
					GuildMessageInfo = (GuildMessageInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドに加入するリクエストを出す
		 */
		public IEnumerator CreateGuildRequestApply(int guildId, int characterId, Action<CreateGuildRequestApplyResponse> success)
		{
			return CreateGuildRequestApply(guildId, characterId, success, null, null, null);
		}

		public IEnumerator CreateGuildRequestApply(int guildId, int characterId, Action<CreateGuildRequestApplyResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateGuildRequestApply");
				// Apply and Invite are registered separately. With only "CreateGuildRequestInvite"
				// set, stepping an Apply iterator throws KeyNotFoundException from
				// GetDummySuccess.
				success(new CreateGuildRequestApplyResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドに加入する招待を出す
		 */
		public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, Action<CreateGuildRequestInviteResponse> success)
		{
			return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, null, null, null);
		}

		public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, Action<CreateGuildRequestInviteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateGuildRequestInvite");
				// Uses the same single-bool layout as the Apply call. invitedCharacterId does not
				// change the result.
				success(new CreateGuildRequestInviteResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル作成
		 */
		public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, Action<CreateReplayBattleResponse> success)
		{
			return CreateReplayBattle(characterId, masterHoleSetCode, success, null, null, null);
		}

		/// <summary>
		/// Example: [5, null] gives ReplayBattleId 5 and no ParentBattleId. [null, 5] throws at
		/// index 0, because the id is a non-nullable int.
		/// </summary>
		public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, Action<CreateReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("CreateReplayBattle");
				// Expects [int ReplayBattleId, int? ParentBattleId].
				success(new CreateReplayBattleResponse{
					ReplayBattleId = (int)(arguments[0]) ,
					ParentBattleId = (int?)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザー登録
		 */
		public IEnumerator DebugRegisterUser(string loginId, string nickname, Action<DebugRegisterUserResponse> success)
		{
			return DebugRegisterUser(loginId, nickname, success, null, null, null);
		}

		public IEnumerator DebugRegisterUser(string loginId, string nickname, Action<DebugRegisterUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("DebugRegisterUser");
				// LoginId comes from the stored string, not from the loginId argument.
				success(new DebugRegisterUserResponse{
					LoginId = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザー削除
		 */
		public IEnumerator DebugRemoveUser(string loginId, Action<DebugRemoveUserResponse> success)
		{
			return DebugRemoveUser(loginId, success, null, null, null);
		}

		public IEnumerator DebugRemoveUser(string loginId, Action<DebugRemoveUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("DebugRemoveUser");
				// Returns its own stored string. Storing the same string under both debug keys
				// makes the register and remove responses agree.
				success(new DebugRemoveUserResponse{
					LoginId = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル開始ホール決定API
		 */
		public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<DecideReplayBattleHoleResponse> success)
		{
			return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// None of the three ids is checked. With no error set, an empty response is delivered on
		/// the iterator's single step.
		/// </summary>
		public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<DecideReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Reads no stored values, so no entry is needed.
				success(new DecideReplayBattleHoleResponse{
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクターのアイテムの編集
		 */
		public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, Action<EditCharacterItemResponse> success)
		{
			return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, null, null, null);
		}

		public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, Action<EditCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("EditCharacterItem");
				// level and skillLevel are not applied to the returned item. The callback gets the
				// stored CharacterItemInfo unchanged, so a test expecting new levels has to store
				// them in it.
				success(new EditCharacterItemResponse{
					Item = (CharacterItemInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドを編集する
		 */
		public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success)
		{
			return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, null, null, null);
		}

		public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("EditGuild");
				// Three of the flags are bool? and may be null. The result is the stored
				// GuildInfo, which is the same object CreateGuild returns only if a test registers
				// that instance under both keys.
				success(new EditGuildResponse{
					GuildInfo = (GuildInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 能力値素材を使用してメイン装備に能力値を追加する
		 */
		public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success)
		{
			return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, null, null, null);
		}

		public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("EnchantEquipment");
				// The layout matches CombineEquipment: [CharacterItemInfo,
				// CharacterEquipmentInfo]. A one-element list throws ArgumentOutOfRangeException
				// at index 1.
				success(new EnchantEquipmentResponse{
					CharacterItemInfo = (CharacterItemInfo)(arguments[0]) ,
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * エラー報告
		 */
		public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success)
		{
			return ErrorReport(message, version, characterId, clientTime, errorType, success, null, null, null);
		}

		/// <summary>
		/// The reported message is not recorded anywhere. Only the error switch and the success
		/// delegate decide what the caller sees.
		/// </summary>
		public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				// Reads no stored values, so no entry is needed for "ErrorReport".
				success(new ErrorReportResponse{
				});
			}
			yield return null;
		}
				
		/**
		 * ホール終了
		 */
		public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success)
		{
			return FinishHole(characterId, sessionKey, strokeCount, playPoints, playRecord, success, null, null, null);
		}

		/// <summary>
		/// Example: { ids, next, 100, 50, 10, item, true, bonuses, info, null, null, null } gives
		/// RewardGold 100, RewardExperience 50, RewardGachaPoints 10 and null for the three
		/// TeamEvent fields. Swapping 100 and item throws InvalidCastException at index 2.
		/// </summary>
		public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// If HandleError returns false but the key is missing, KeyNotFoundException leaves
			// MoveNext at the lookup. Neither error handler is involved in that failure.
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("FinishHole");
				// Needs twelve elements in this order: [List<int?>, CharacterHoleInfo, int, int,
				// int, CharacterItemInfo, bool?, List<MedalBonus>, CharacterInfo, int?, int?,
				// int?]. Elements 2–4 must be non-null boxed ints.
				success(new FinishHoleResponse{
					UnlockedHoleIds = (List<int?>)(arguments[0]) ,
					NextCharacterHoleInfo = (CharacterHoleInfo)(arguments[1]) ,
					RewardGold = (int)(arguments[2]) ,
					RewardExperience = (int)(arguments[3]) ,
					RewardGachaPoints = (int)(arguments[4]) ,
					RewardItem = (CharacterItemInfo)(arguments[5]) ,
					RewardItemIsPresent = (bool?)(arguments[6]) ,
					MedalBonuses = (List<MedalBonus>)(arguments[7]) ,
					CharacterInfo = (CharacterInfo)(arguments[8]) ,
					TeamEventPp = (int?)(arguments[9]) ,
					TeamEventTep = (int?)(arguments[10]) ,
					TeamEventPpCoefficient = (int?)(arguments[11]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージを終了する
		 */
		public IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Action<FinishNightmareStageResponse> success)
		{
			return FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, playRecord, success, null, null, null);
		}

		/// <summary>
		/// Example: [info, user, null, 30] gives InitialReward null and BestStrokeCount 30. The
		/// request's strokeCount and playPoint do not feed BestStrokeCount.
		/// </summary>
		public IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Action<FinishNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("FinishNightmareStage");
				// Expects [CharacterInfo, UserInfo, bool?, int?].
				success(new FinishNightmareStageResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
					UserInfo = (UserInfo)(arguments[1]) ,
					InitialReward = (bool?)(arguments[2]) ,
					BestStrokeCount = (int?)(arguments[3]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リアルタイムバトル終了
		 */
		public IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, Action<FinishRealtimeBattleResponse> success)
		{
			return FinishRealtimeBattle(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, firstId, secondId, thirdId, fourthId, firstStrokeCount, secondStrokeCount, thirdStrokeCount, fourthStrokeCount, firstPlayPoints, secondPlayPoints, thirdPlayPoints, fourthPlayPoints, firstScore, secondScore, thirdScore, fourthScore, firstUserId, secondUserId, thirdUserId, fourthUserId, success, null, null, null);
		}

		/// <summary>
		/// Twenty-six request values are accepted and none of them reaches the response. The reward
		/// lists must be List&lt;string&gt;; a List&lt;object&gt; holding strings fails the cast.
		/// </summary>
		public IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, Action<FinishRealtimeBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("FinishRealtimeBattle");
				// Expects [bool?, then four List<string> for the first to fourth places].
				success(new FinishRealtimeBattleResponse{
					InSession = (bool?)(arguments[0]) ,
					FirstRewards = (List<string>)(arguments[1]) ,
					SecondRewards = (List<string>)(arguments[2]) ,
					ThirdRewards = (List<string>)(arguments[3]) ,
					FourthRewards = (List<string>)(arguments[4]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ終了
		 */
		public IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialEventStageResponse> success)
		{
			return FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, null, null, null);
		}

		/// <summary>
		/// Example: { 100, 20, 5, items, info, user } fills the three rewards in that order.
		/// result, trophyCount and clearTime do not change them, so a lost stage still reports the
		/// stored rewards.
		/// </summary>
		public IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("FinishTrialEventStage");
				// Expects [int, int, int, List<CharacterItemInfo>, CharacterInfo, UserInfo].
				success(new FinishTrialEventStageResponse{
					RewardGold = (int)(arguments[0]) ,
					RewardExperience = (int)(arguments[1]) ,
					RewardGachaPoints = (int)(arguments[2]) ,
					RewardItems = (List<CharacterItemInfo>)(arguments[3]) ,
					CharacterInfo = (CharacterInfo)(arguments[4]) ,
					UserInfo = (UserInfo)(arguments[5]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ終了
		 */
		public IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialStageResponse> success)
		{
			return FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, null, null, null);
		}

		/// <summary>
		/// One ArrayList cannot serve both trial finish calls. Given the FinishTrialEventStage
		/// layout, this call would cast the int at index 0 to List&lt;int?&gt; and throw.
		/// </summary>
		public IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("FinishTrialStage");
				// Same as FinishTrialEventStage, but with a List<int?> of unlocked hole ids at
				// position 0, which shifts the rest by one.
				success(new FinishTrialStageResponse{
					UnlockedHoleIds = (List<int?>)(arguments[0]) ,
					RewardGold = (int)(arguments[1]) ,
					RewardExperience = (int)(arguments[2]) ,
					RewardGachaPoints = (int)(arguments[3]) ,
					RewardItems = (List<CharacterItemInfo>)(arguments[4]) ,
					CharacterInfo = (CharacterInfo)(arguments[5]) ,
					UserInfo = (UserInfo)(arguments[6]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ガチャの実行
		 */
		public IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, Action<GachaExecuteResponse> success)
		{
			return GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, null, null, null);
		}

		public IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, Action<GachaExecuteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GachaExecute");
				// gachaDrawTypeCode does not change how many items come back. ItemList is the
				// stored list with whatever count it holds, including zero.
				success(new GachaExecuteResponse{
					ItemList = (List<CharacterItemInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * SNSログイン
		 */
		public IEnumerator GameLogin(string deviceUniqueId, string snsId, Action<GameLoginResponse> success)
		{
			return GameLogin(deviceUniqueId, snsId, success, null, null, null);
		}

		public IEnumerator GameLogin(string deviceUniqueId, string snsId, Action<GameLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GameLogin");
				// LoginId comes from index 0, not from deviceUniqueId or snsId. GameLogin,
				// SnsActivate and SnsLogin each need their own key.
				success(new GameLoginResponse{
					LoginId = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 所持しているアチーブメントを返す
		 */
		public IEnumerator GetAchievement(int userId, int characterId, Action<GetAchievementResponse> success)
		{
			return GetAchievement(userId, characterId, success, null, null, null);
		}

		public IEnumerator GetAchievement(int userId, int characterId, Action<GetAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetAchievement");
				// UserAchievementKeys is a single string, not a list, so any list stored here
				// fails the cast.
				success(new GetAchievementResponse{
					UserAchievementKeys = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アイテムを全消し
		 */
		public IEnumerator GetAllItems(int characterId, Action<GetAllItemsResponse> success)
		{
			return GetAllItems(characterId, success, null, null, null);
		}

		public IEnumerator GetAllItems(int characterId, Action<GetAllItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetAllItems");
				// Success is a plain bool. A stored [true] reports success without touching other
				// stored lists, such as the one behind ListCharacterItems.
				success(new GetAllItemsResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター情報取得
		 */
		public IEnumerator GetCharacterInfo(int characterId, Action<GetCharacterInfoResponse> success)
		{
			return GetCharacterInfo(characterId, success, null, null, null);
		}

		public IEnumerator GetCharacterInfo(int characterId, Action<GetCharacterInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetCharacterInfo");
				// One CharacterInfo may be registered under this key and several others. The
				// callers then share one object, so an edit made in one callback shows up in later
				// responses.
				success(new GetCharacterInfoResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクターのトライアルプログレス
		 */
		public IEnumerator GetCharacterTrialProgress(int characterId, Action<GetCharacterTrialProgressResponse> success)
		{
			return GetCharacterTrialProgress(characterId, success, null, null, null);
		}

		public IEnumerator GetCharacterTrialProgress(int characterId, Action<GetCharacterTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetCharacterTrialProgress");
				// Stages must be a List<CharacterTrialStageLogInfo>, the same element type read by
				// GetTrialProgress and GetTrialEventProgress.
				success(new GetCharacterTrialProgressResponse{
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// Forwards with three nulls like the other short overloads. The serial code returned
		/// depends only on the stored string.
		/// </summary>
		public IEnumerator GetDistributionSerialCode(int characterId, int distributionCode, Action<GetDistributionSerialCodeResponse> success)
		{
			return GetDistributionSerialCode(characterId, distributionCode, success, null, null, null);
		}

		public IEnumerator GetDistributionSerialCode(int characterId, int distributionCode, Action<GetDistributionSerialCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetDistributionSerialCode");
				success(new GetDistributionSerialCodeResponse{
					SerialCode = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * イベントログ一覧を返す
		 */
		public IEnumerator GetEventLogs(int characterId, Action<GetEventLogsResponse> success)
		{
			return GetEventLogs(characterId, success, null, null, null);
		}

		public IEnumerator GetEventLogs(int characterId, Action<GetEventLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetEventLogs");
				// Logs takes a List<AllEventScoreLogInfo>. An empty list gives an empty Logs, and
				// a stored null gives a null Logs without an exception.
				success(new GetEventLogsResponse{
					Logs = (List<AllEventScoreLogInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルド情報を返す
		 */
		public IEnumerator GetGuildInfo(int guildId, Action<GetGuildInfoResponse> success)
		{
			return GetGuildInfo(guildId, success, null, null, null);
		}

		public IEnumerator GetGuildInfo(int guildId, Action<GetGuildInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetGuildInfo");
				// guildId does not select a guild. The one GuildInfo stored under this key comes
				// back for every id.
				success(new GetGuildInfoResponse{
					GuildInfo = (GuildInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// With no request values, only the stored string and the error switch decide the outcome.
		/// </summary>
		public IEnumerator GetMagicboxConfig(Action<GetMagicboxConfigResponse> success)
		{
			return GetMagicboxConfig(success, null, null, null);
		}

		public IEnumerator GetMagicboxConfig(Action<GetMagicboxConfigResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetMagicboxConfig");
				success(new GetMagicboxConfigResponse{
					Data = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドのメンバーのトライアルプログレス
		 */
		public IEnumerator GetMembersTrialEventProgress(int guildId, int trialEventCode, Action<GetMembersTrialEventProgressResponse> success)
		{
			return GetMembersTrialEventProgress(guildId, trialEventCode, success, null, null, null);
		}

		/// <summary>
		/// Example: new ArrayList { members, stages } holding two List objects. The same ArrayList
		/// instance may be registered under all four GetMembersTrial* keys.
		/// </summary>
		public IEnumerator GetMembersTrialEventProgress(int guildId, int trialEventCode, Action<GetMembersTrialEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetMembersTrialEventProgress");
				// The four GetMembersTrial* calls share this layout: [List<CharacterInfo>,
				// List<CharacterTrialStageLogInfo>].
				success(new GetMembersTrialEventProgressResponse{
					Members = (List<CharacterInfo>)(arguments[0]) ,
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// Uses the same two-list layout as GetMembersTrialEventProgress under its own key.
		/// trialEventCode does not filter the stored stages.
		/// </summary>
		public IEnumerator GetMembersTrialEventStageLogs(int guildId, int trialEventCode, Action<GetMembersTrialEventStageLogsResponse> success)
		{
			return GetMembersTrialEventStageLogs(guildId, trialEventCode, success, null, null, null);
		}

		public IEnumerator GetMembersTrialEventStageLogs(int guildId, int trialEventCode, Action<GetMembersTrialEventStageLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetMembersTrialEventStageLogs");
				success(new GetMembersTrialEventStageLogsResponse{
					Members = (List<CharacterInfo>)(arguments[0]) ,
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドのメンバーのトライアルプログレス
		 */
		public IEnumerator GetMembersTrialProgress(int guildId, Action<GetMembersTrialProgressResponse> success)
		{
			return GetMembersTrialProgress(guildId, success, null, null, null);
		}

		/// <summary>
		/// Members at index 0 and Stages at index 1, as in the other GetMembersTrial* calls.
		/// </summary>
		public IEnumerator GetMembersTrialProgress(int guildId, Action<GetMembersTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetMembersTrialProgress");
				success(new GetMembersTrialProgressResponse{
					Members = (List<CharacterInfo>)(arguments[0]) ,
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// trialStageNumber does not pick a stage out of the stored list; the whole list comes
		/// back.
		/// </summary>
		public IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, Action<GetMembersTrialStageLogsResponse> success)
		{
			return GetMembersTrialStageLogs(guildId, trialStageNumber, success, null, null, null);
		}

		public IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, Action<GetMembersTrialStageLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetMembersTrialStageLogs");
				success(new GetMembersTrialStageLogsResponse{
					Members = (List<CharacterInfo>)(arguments[0]) ,
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージの報酬ログリストを返す
		 */
		public IEnumerator GetNightmareRewardLogs(int characterId, Action<GetNightmareRewardLogsResponse> success)
		{
			return GetNightmareRewardLogs(characterId, success, null, null, null);
		}

		public IEnumerator GetNightmareRewardLogs(int characterId, Action<GetNightmareRewardLogsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetNightmareRewardLogs");
				// RewardCodes is a List<int?>. A List<int> of codes fails the cast, so build it as
				// new List<int?> { 1, 2 }.
				success(new GetNightmareRewardLogsResponse{
					RewardCodes = (List<int?>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージの記録を返す
		 */
		public IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, Action<GetNightmareStageRecordResponse> success)
		{
			return GetNightmareStageRecord(characterId, nightmareStageCode, success, null, null, null);
		}

		public IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, Action<GetNightmareStageRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetNightmareStageRecord");
				// The record for any nightmareStageCode is the single NightmareStageRecordInfo
				// stored at index 0.
				success(new GetNightmareStageRecordResponse{
					StageRecord = (NightmareStageRecordInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル取得
		 */
		public IEnumerator GetReplayBattle(int characterId, int replayBattleId, Action<GetReplayBattleResponse> success)
		{
			return GetReplayBattle(characterId, replayBattleId, success, null, null, null);
		}

		public IEnumerator GetReplayBattle(int characterId, int replayBattleId, Action<GetReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetReplayBattle");
				// replayBattleId is not matched against the stored ReplayBattleInfo, so the battle
				// returned may carry an id different from the one requested.
				success(new GetReplayBattleResponse{
					ReplayBattleInfo = (ReplayBattleInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトルでのランクアップログを取得
		 */
		public IEnumerator GetReplayBattleRankLog(int characterId, Action<GetReplayBattleRankLogResponse> success)
		{
			return GetReplayBattleRankLog(characterId, success, null, null, null);
		}

		public IEnumerator GetReplayBattleRankLog(int characterId, Action<GetReplayBattleRankLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetReplayBattleRankLog");
				// Logs must be a List<ReplayBattleRankLogInfo>. An empty list is passed through
				// unchanged.
				success(new GetReplayBattleRankLogResponse{
					Logs = (List<ReplayBattleRankLogInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 所持しているスコアを返す
		 */
		public IEnumerator GetScore(int userId, int characterId, Action<GetScoreResponse> success)
		{
			return GetScore(userId, characterId, success, null, null, null);
		}

		public IEnumerator GetScore(int userId, int characterId, Action<GetScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetScore");
				// UserShotScore is a string, so a numeric score has to be stored as text.
				success(new GetScoreResponse{
					UserShotScore = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// Example: [individual, team, rank]. Index 2 is a single RankingEntityInfo, not a list as
		/// in RankingTop.
		/// </summary>
		public IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, Action<GetTeamEventInfoResponse> success)
		{
			return GetTeamEventInfo(characterId, teamEventCode, success, null, null, null);
		}

		public IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, Action<GetTeamEventInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetTeamEventInfo");
				// Expects [TeamEventIndividualScoreInfo, TeamEventTeamScoreInfo,
				// RankingEntityInfo].
				success(new GetTeamEventInfoResponse{
					IndividualScore = (TeamEventIndividualScoreInfo)(arguments[0]) ,
					TeamScore = (TeamEventTeamScoreInfo)(arguments[1]) ,
					TeamRank = (RankingEntityInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		public IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, Action<GetTeamEventProgressResponse> success)
		{
			return GetTeamEventProgress(characterId, teamEventCode, success, null, null, null);
		}

		public IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, Action<GetTeamEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetTeamEventProgress");
				// Members and Progress are separate lists. Nothing here checks that they have the
				// same length or matching order.
				success(new GetTeamEventProgressResponse{
					Members = (List<CharacterInfo>)(arguments[0]) ,
					Progress = (List<TeamEventIndividualScoreInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * トークン発行
		 */
		public IEnumerator GetToken(string identifier, Action<GetTokenResponse> success)
		{
			return GetToken(identifier, success, null, null, null);
		}

		public IEnumerator GetToken(string identifier, Action<GetTokenResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetToken");
				// Token is the stored string. A null entry gives a null Token without an
				// exception.
				success(new GetTokenResponse{
					Token = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * トーナメントイベントのポイントを取得する
		 */
		public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success)
		{
			return GetTournamentScore(characterId, eventCode, success, null, null, null);
		}

		public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetTournamentScore");
				// MyRecords uses List<EventScoreInfo>, the same element type as both lists in
				// ListTournamentRankings, so one list instance can be shared between them.
				success(new GetTournamentScoreResponse{
					MyRecords = (List<EventScoreInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドイベントの進行状態を返す
		 */
		public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success)
		{
			return GetTrialEventProgress(characterId, trialEventCode, success, null, null, null);
		}

		public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetTrialEventProgress");
				// trialEventCode does not filter the stored Stages list.
				success(new GetTrialEventProgressResponse{
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * トライアルのプログレスを返す
		 */
		public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success)
		{
			return GetTrialProgress(characterId, success, null, null, null);
		}

		public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetTrialProgress");
				// Same element type as GetTrialEventProgress, but read from its own key.
				success(new GetTrialProgressResponse{
					Stages = (List<CharacterTrialStageLogInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーフラグ一覧を取得する
		 */
		public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success)
		{
			return GetUserFlags(success, null, null, null);
		}

		public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetUserFlags");
				// UserFlags comes from this key's stored list, so flags set through SetUserFlag do
				// not show up here unless the test puts the same list under both keys.
				success(new GetUserFlagsResponse{
					UserFlags = (List<UserFlagInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザー情報取得
		 */
		public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success)
		{
			return GetUserInfo(success, null, null, null);
		}

		public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetUserInfo");
				// The UserInfo at index 0 comes back unchanged on every stepped call.
				success(new GetUserInfoResponse{
					UserInfo = (UserInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーの累計課金のCPを取得する
		 */
		public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success)
		{
			return GetUserTotalPayCp(success, null, null, null);
		}

		public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GetUserTotalPayCp");
				// Example: [1200] gives TotalPayCp 1200. [1200.0] stores a boxed double and throws
				// InvalidCastException.
				success(new GetUserTotalPayCpResponse{
					TotalPayCp = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージを終了する
		 */
		public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success)
		{
			return GiveupNightmareStage(characterId, sessionKey, success, null, null, null);
		}

		public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GiveupNightmareStage");
				// sessionKey is not checked against any key returned by StartNightmareStage.
				success(new GiveupNightmareStageResponse{
					UserInfo = (UserInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル終了
		 */
		public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success)
		{
			return GiveupReplayBattle(characterId, replayBattleId, success, null, null, null);
		}

		public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("GiveupReplayBattle");
				// Returns the stored CharacterInfo whichever replayBattleId is given up.
				success(new GiveupReplayBattleResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 所持しているアチーブメントをインポートする
		 */
		public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success)
		{
			return InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, null, null, null);
		}

		public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("InsertAchievement");
				// Status is a string here, as in InsertMagicboxLogin and the Sns calls.
				success(new InsertAchievementResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * MagicBoxでログインした紐付けるMagic BOXのアクセストークンをinsertする
		 */
		public IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, Action<InsertMagicboxLoginResponse> success)
		{
			return InsertMagicboxLogin(userId, characterId, mbAccessToken, success, null, null, null);
		}

		public IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, Action<InsertMagicboxLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("InsertMagicboxLogin");
				// The access token is not stored anywhere. Only index 0 of this key's list is
				// read.
				success(new InsertMagicboxLoginResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドに加入する
		 */
		public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success)
		{
			return JoinGuild(characterId, guildId, success, null, null, null);
		}

		public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("JoinGuild");
				// The bool lands in IsSuccess rather than in Success as in the guild request
				// calls.
				success(new JoinGuildResponse{
					IsSuccess = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドメンバー除名
		 */
		public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success)
		{
			return KickMember(guildId, characterId, kickedCharacterId, success, null, null, null);
		}

		public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("KickMember");
				// Uses the single-bool layout. kickedCharacterId has no effect on any list stored
				// under the guild member keys.
				success(new KickMemberResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ポイントがマイナスにならない限界of最新のトライアル
		 */
		public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success)
		{
			return LastEnabledCourse(characterId, success, null, null, null);
		}

		public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LastEnabledCourse");
				// LastEnabledCourseCode is a non-nullable int. LoginLogin also reports a last
				// enabled course, at index 5 of its own list, and the two are not linked.
				success(new LastEnabledCourseResponse{
					LastEnabledCourseCode = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドの最新のチャットメッセージとその時間を返す
		 */
		public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success)
		{
			return LastGuildMessage(guildId, characterId, success, null, null, null);
		}

		public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LastGuildMessage");
				// LastMessageTime is read as a string, so a DateTime stored at index 0 fails the
				// cast. Index 1 holds the GuildMessageInfo.
				success(new LastGuildMessageResponse{
					LastMessageTime = (string)(arguments[0]) ,
					LastMessage = (GuildMessageInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 自分のギルドの最新のチャットメッセージとその時間を返す
		 */
		public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success)
		{
			return LastOwnGuildMessage(characterId, success, null, null, null);
		}

		public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LastOwnGuildMessage");
				// Same as LastGuildMessage with an int? GuildId added at the front, which moves
				// the time to index 1 and the message to index 2.
				success(new LastOwnGuildMessageResponse{
					GuildId = (int?)(arguments[0]) ,
					LastMessageTime = (string)(arguments[1]) ,
					LastMessage = (GuildMessageInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 着せ替えのアイテムをAttachPointで絞り込んで返す
		 */
		public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success)
		{
			return ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, null, null, null);
		}

		public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListAvatarCustomizeByAttachPoint");
				// attachPoint does not filter anything; the full stored list comes back.
				success(new ListAvatarCustomizeByAttachPointResponse{
					CharacterItems = (List<CharacterItemInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// storeType does not choose between stored lists. One List&lt;MasterBillingInfo&gt; serves
		/// every store type.
		/// </summary>
		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success)
		{
			return ListBillings(characterId, storeType, success, null, null, null);
		}

		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListBillings");
				success(new ListBillingsResponse{
					Billings = (List<MasterBillingInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター装備一覧を返す
		 */
		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success)
		{
			return ListCharacterEquipment(characterId, success, null, null, null);
		}

		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListCharacterEquipment");
				// Returns the stored CharacterEquipmentInfo, the same type read by the equipment
				// change calls under their own keys.
				success(new ListCharacterEquipmentResponse{
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アイテム一覧を返す
		 */
		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success)
		{
			return ListCharacterItems(characterId, success, null, null, null);
		}

		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListCharacterItems");
				// Items must be a List<CharacterItemInfo>. An item added by AddCharacterItem
				// appears here only if the test puts it into this list.
				success(new ListCharacterItemsResponse{
					Items = (List<CharacterItemInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// Takes no request values, so only the stored Features list and the error switch decide
		/// the outcome.
		/// </summary>
		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success)
		{
			return ListEnabledFeatures(success, null, null, null);
		}

		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListEnabledFeatures");
				success(new ListEnabledFeaturesResponse{
					Features = (List<FeatureFlagInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター装備一覧を返す
		 */
		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success)
		{
			return ListEquipmentByAttachPoint(characterId, attachPoint, success, null, null, null);
		}

		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListEquipmentByAttachPoint");
				// As in ListAvatarCustomizeByAttachPoint, attachPoint does not narrow the stored
				// list.
				success(new ListEquipmentByAttachPointResponse{
					CharacterItems = (List<CharacterItemInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ガチャログ一覧を返す
		 */
		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success)
		{
			// Example: [logs, 3] gives Pages 3 on every call, including a request for page 5.
			// Paging past the end is not simulated.
			return ListGachaLog(characterId, page, success, null, null, null);
		}

		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListGachaLog");
				// Expects [List<GachaLogInfo>, int Pages]. The page argument is ignored, so every
				// page returns the same data.
				success(new ListGachaLogResponse{
					GachaLog = (List<GachaLogInfo>)(arguments[0]) ,
					Pages = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドメンバーが所属しているギルドを返す
		 */
		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success)
		{
			return ListGuildInvitations(characterId, success, null, null, null);
		}

		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListGuildInvitations");
				// InviteList takes a List<GuildRequestInfo>, the same type as both lists in
				// ListGuildRequests.
				success(new ListGuildInvitationsResponse{
					InviteList = (List<GuildRequestInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルド参加者一覧を返す
		 */
		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success)
		{
			return ListGuildMembers(guildId, success, null, null, null);
		}

		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListGuildMembers");
				// Example: [members, 2] gives SpecialInvitationsCount 2. The count is not derived
				// from the members list.
				success(new ListGuildMembersResponse{
					GuildMembers = (List<CharacterInfo>)(arguments[0]) ,
					SpecialInvitationsCount = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルドメッセージを返す
		 */
		public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success)
		{
			return ListGuildMessages(guildId, characterId, page, success, null, null, null);
		}

		public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListGuildMessages");
				// page is int? and may be null. Pages is a non-nullable int at index 1.
				success(new ListGuildMessagesResponse{
					GuildMessages = (List<GuildMessageInfo>)(arguments[0]) ,
					Pages = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 申請もしくは承認メッセージを取得する
		 */
		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success)
		{
			return ListGuildRequests(guildId, characterId, success, null, null, null);
		}

		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListGuildRequests");
				// InviteList is at index 0 and ApplyList at index 1. Swapping the two lists still
				// passes the casts, because both have the same type, but it swaps the fields.
				success(new ListGuildRequestsResponse{
					InviteList = (List<GuildRequestInfo>)(arguments[0]) ,
					ApplyList = (List<GuildRequestInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 招待可能なキャラクター一覧を返す
		 */
		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
		{
			return ListInvitableCharacters(characterId, success, null, null, null);
		}

		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListInvitableCharacters");
				// A List<CharacterInfo> stored here can be the same instance stored for
				// ListGuildMembers, and then the two responses share it.
				success(new ListInvitableCharactersResponse{
					CharacterInfoList = (List<CharacterInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージのランキング
		 */
		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success)
		{
			return ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, null, null, null);
		}

		/// <summary>
		/// Example: [list, null, 100] gives no MyRank and MaxRank 100. startingRank does not offset
		/// the stored list.
		/// </summary>
		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListNightmareStageRanking");
				// Expects [List<NightmareStageRecordInfo>, int? MyRank, int MaxRank].
				success(new ListNightmareStageRankingResponse{
					Rankings = (List<NightmareStageRecordInfo>)(arguments[0]) ,
					MyRank = (int?)(arguments[1]) ,
					MaxRank = (int)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * プッシュ通知する対象一覧
		 */
		public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success)
		{
			return ListNotifications(userId, characterId, success, null, null, null);
		}

		public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListNotifications");
				// Notifications must be a List<MasterPushNotificationListInfo>, taken from index
				// 0.
				success(new ListNotificationsResponse{
					Notifications = (List<MasterPushNotificationListInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 陣営のちゃっとメッセージを返す
		 */
		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success)
		{
			return ListOwnGuildMessages(characterId, page, success, null, null, null);
		}

		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListOwnGuildMessages");
				// The layout is [int? GuildId, List<GuildMessageInfo>, int Pages]. Compared with
				// ListGuildMessages, the list and the page count move up one index.
				success(new ListOwnGuildMessagesResponse{
					GuildId = (int?)(arguments[0]) ,
					GuildMessages = (List<GuildMessageInfo>)(arguments[1]) ,
					Pages = (int)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * プレゼントリスト
		 */
		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success)
		{
			return ListPresentItems(characterId, page, success, null, null, null);
		}

		/// <summary>
		/// Example: [items, 12, 2] gives AllPresentCount 12 and Pages 2, taken straight from the
		/// stored ints. Neither is computed from items.Count.
		/// </summary>
		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListPresentItems");
				// Expects [List<PresentItemInfo>, int AllPresentCount, int Pages].
				success(new ListPresentItemsResponse{
					Items = (List<PresentItemInfo>)(arguments[0]) ,
					AllPresentCount = (int)(arguments[1]) ,
					Pages = (int)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ランキング
		 */
		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success)
		{
			// rankingType and rankingGroupType do not select a stored list; one entry serves every
			// combination.
			return ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, null, null, null);
		}

		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListRanking");
				// MyRank comes first here as a single RankingEntityInfo, then the list, then int
				// MaxRank.
				success(new ListRankingResponse{
					MyRank = (RankingEntityInfo)(arguments[0]) ,
					Rankings = (List<RankingEntityInfo>)(arguments[1]) ,
					MaxRank = (int)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ランキング履歴
		 */
		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success)
		{
			return ListRankingHistory(characterId, success, null, null, null);
		}

		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListRankingHistory");
				// Week and Period are both List<ChartPointInfo>. Because the types match, a
				// reversed order passes the casts.
				success(new ListRankingHistoryResponse{
					Week = (List<ChartPointInfo>)(arguments[0]) ,
					Period = (List<ChartPointInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル参加者取得
		 */
		public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success)
		{
			return ListReplayBattleRanking(characterId, startingRank, success, null, null, null);
		}

		/// <summary>
		/// Example: { rankings, "3", "5", history, 10, 1 } gives MaxPage 10 and CurrentPage 1.
		/// CurrentPage does not follow startingRank.
		/// </summary>
		public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListReplayBattleRanking");
				// Expects six elements: [List<ReplayBattleRankingInfo>, string, string,
				// List<int?>, int, int]. Today's and yesterday's ranks are strings, not ints.
				success(new ListReplayBattleRankingResponse{
					Rankings = (List<ReplayBattleRankingInfo>)(arguments[0]) ,
					MyTodayRank = (string)(arguments[1]) ,
					MyYesterdayRank = (string)(arguments[2]) ,
					MyRankHistory = (List<int?>)(arguments[3]) ,
					MaxPage = (int)(arguments[4]) ,
					CurrentPage = (int)(arguments[5]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 所持しているスタンプ一覧を返す
		 */
		public IEnumerator ListStamps(int characterId, Action<ListStampsResponse> success)
		{
			return ListStamps(characterId, success, null, null, null);
		}

		public IEnumerator ListStamps(int characterId, Action<ListStampsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListStamps");
				// MaxExistStampCount is a plain int at index 1, independent of how many stamps the
				// list holds.
				success(new ListStampsResponse{
					Stamps = (List<StampInfo>)(arguments[0]) ,
					MaxExistStampCount = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * トーナメントイベントのランキング
		 */
		public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success)
		{
			return ListTournamentRankings(characterId, eventCode, pointType, success, null, null, null);
		}

		/// <summary>
		/// Example: { 2, 500, mine, all } gives PointType 2 even when pointType 1 was requested.
		/// </summary>
		public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListTournamentRankings");
				// Expects [int PointType, int Points, List<EventScoreInfo>, List<EventScoreInfo>].
				// The pointType argument is not echoed back.
				success(new ListTournamentRankingsResponse{
					PointType = (int)(arguments[0]) ,
					Points = (int)(arguments[1]) ,
					MyRecords = (List<EventScoreInfo>)(arguments[2]) ,
					Rankings = (List<EventScoreInfo>)(arguments[3]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 交換所ログリストを返す
		 */
		public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success)
		{
			return ListTradeShopLog(characterId, success, null, null, null);
		}

		public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListTradeShopLog");
				// TransactionLogs is a List<int?>, like the BoxGacha lists, so a List<int> fails
				// the cast.
				success(new ListTradeShopLogResponse{
					TransactionLogs = (List<int?>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/// <summary>
		/// Forwards with three nulls. The result comes only from this key's stored pair.
		/// </summary>
		public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success)
		{
			return ListTransferableGuilds(characterId, success, null, null, null);
		}

		public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ListTransferableGuilds");
				// Expects [GuildRequestInfo, List<GuildInfo>].
				success(new ListTransferableGuildsResponse{
					Applied = (GuildRequestInfo)(arguments[0]) ,
					GuildList = (List<GuildInfo>)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールプレイ完了
		 */
		public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success)
		{
			return LockHole(characterId, masterHoleCode, success, null, null, null);
		}

		public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LockHole");
				// Locked is a plain bool. A stored [false] reports an unlocked hole through
				// success.
				success(new LockHoleResponse{
					Locked = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ログインボーナス取得
		 */
		public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success)
		{
			return LoginBonus(characterId, success, null, null, null);
		}

		public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LoginBonus");
				// Example: [item, 7] gives TotalLoginDays 7. Index 0 is an ItemInfo, a different
				// type from the CharacterItemInfo used by the item calls.
				success(new LoginBonusResponse{
					ItemInfo = (ItemInfo)(arguments[0]) ,
					TotalLoginDays = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ログイン
		 */
		public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success)
		{
			return LoginLogin(loginId, version, baseLogin, deviceInfo, success, null, null, null);
		}

		/// <summary>
		/// ReplayBattleDataCount and LastEnabledCourse, at indexes 4 and 5, are non-nullable ints.
		/// A null at either index throws NullReferenceException after the first four elements have
		/// been read.
		/// </summary>
		public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("LoginLogin");
				// Expects six elements: [string Token, UserInfo, CharacterInfo,
				// CharacterEquipmentInfo, int, int].
				success(new LoginLoginResponse{
					Token = (string)(arguments[0]) ,
					UserInfo = (UserInfo)(arguments[1]) ,
					CharacterInfo = (CharacterInfo)(arguments[2]) ,
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[3]) ,
					ReplayBattleDataCount = (int)(arguments[4]) ,
					LastEnabledCourse = (int)(arguments[5]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル開始マッチング
		 */
		public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success)
		{
			return MatchingReplayBattleSecondSeason(characterId, success, null, null, null);
		}

		/// <summary>
		/// Example: [9, null, 4] gives ReplayBattleId 9, no ParentBattleId and MasterHoleSetCode 4.
		/// The first two elements also fit CreateReplayBattle's layout.
		/// </summary>
		public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("MatchingReplayBattleSecondSeason");
				// Expects [int, int?, int].
				success(new MatchingReplayBattleSecondSeasonResponse{
					ReplayBattleId = (int)(arguments[0]) ,
					ParentBattleId = (int?)(arguments[1]) ,
					MasterHoleSetCode = (int)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーのdevice_id確認
		 */
		public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success)
		{
			return Monitorid(userId, success, null, null, null);
		}

		public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("Monitorid");
				// CurrentDeviceId is the stored string, whatever userId is passed.
				success(new MonitoridResponse{
					CurrentDeviceId = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ランキングトップ
		 */
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success)
		{
			return RankingTop(characterId, success, null, null, null);
		}

		/// <summary>
		/// All four casts succeed if one List&lt;RankingEntityInfo&gt; fills every index, so the
		/// types alone do not catch a misordered setup.
		/// </summary>
		public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RankingTop");
				// Expects four List<RankingEntityInfo>: class points, medals, wins and play
				// points, in that order.
				success(new RankingTopResponse{
					ClassPointRankings = (List<RankingEntityInfo>)(arguments[0]) ,
					MedalCountRankings = (List<RankingEntityInfo>)(arguments[1]) ,
					WinCountRankings = (List<RankingEntityInfo>)(arguments[2]) ,
					PlayPointRankings = (List<RankingEntityInfo>)(arguments[3]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * プレゼントを全て受け取る
		 */
		public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success)
		{
			return ReceiveAllPresentItem(characterId, receiveTypeCode, success, null, null, null);
		}

		/// <summary>
		/// Example: { ids, 1, 0, 0, user } gives Pages 1 and zero for both counts. receiveTypeCode
		/// does not affect them.
		/// </summary>
		public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ReceiveAllPresentItem");
				// ReceiveAllPresentItem and ReceivePresentItem share this layout: [List<int?>,
				// int, int, int, UserInfo].
				success(new ReceiveAllPresentItemResponse{
					ReceivedIds = (List<int?>)(arguments[0]) ,
					Pages = (int)(arguments[1]) ,
					UnreceivedCount = (int)(arguments[2]) ,
					RestCount = (int)(arguments[3]) ,
					UserInfo = (UserInfo)(arguments[4]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * プレゼントを受け取る
		 */
		public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success)
		{
			return ReceivePresentItem(characterId, presentIds, success, null, null, null);
		}

		/// <summary>
		/// presentIds is a List&lt;int&gt;, while ReceivedIds is a List&lt;int?&gt;. The response
		/// reports the stored ids, not the requested ones.
		/// </summary>
		public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ReceivePresentItem");
				success(new ReceivePresentItemResponse{
					ReceivedIds = (List<int?>)(arguments[0]) ,
					Pages = (int)(arguments[1]) ,
					UnreceivedCount = (int)(arguments[2]) ,
					RestCount = (int)(arguments[3]) ,
					UserInfo = (UserInfo)(arguments[4]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 陣営一覧を返す
		 */
		public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success)
		{
			return RecommendedGuilds(characterId, success, null, null, null);
		}

		/// <summary>
		/// Example: [g, 4, guilds] gives SendingRequestId 4 alongside the stored GuildInfo g and
		/// the guild list.
		/// </summary>
		public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RecommendedGuilds");
				// Expects [GuildInfo, int?, List<GuildInfo>].
				success(new RecommendedGuildsResponse{
					SendingRequestGuild = (GuildInfo)(arguments[0]) ,
					SendingRequestId = (int?)(arguments[1]) ,
					Guilds = (List<GuildInfo>)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 加入申請を棄却する
		 */
		public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success)
		{
			return RejectGuildRequest(characterId, guildRequestId, success, null, null, null);
		}

		public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RejectGuildRequest");
				// Uses the single-bool layout shared with the accept, approve and cancel calls,
				// each under its own key.
				success(new RejectGuildRequestResponse{
					Success = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アイテムを消費する
		 */
		public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success)
		{
			return RemoveCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
		}

		public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RemoveCharacterItem");
				// amount is not subtracted from anything. Item is the stored CharacterItemInfo as
				// registered.
				success(new RemoveCharacterItemResponse{
					Item = (CharacterItemInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター初期化
		 */
		public IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success)
		{
			return ResetCharacter(characterId, success, null, null, null);
		}

		public IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ResetCharacter");
				// The CharacterInfo is returned as stored; nothing in it is reset.
				success(new ResetCharacterResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザー初期化
		 */
		public IEnumerator ResetUser(Action<ResetUserResponse> success)
		{
			return ResetUser(success, null, null, null);
		}

		public IEnumerator ResetUser(Action<ResetUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("ResetUser");
				// Takes no request values. The stored UserInfo comes back unchanged.
				success(new ResetUserResponse{
					UserInfo = (UserInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アカウントを引き継ぐ2
		 */
		public IEnumerator RestoreAccount(string code, string token, string identifier, Action<RestoreAccountResponse> success)
		{
			return RestoreAccount(code, token, identifier, success, null, null, null);
		}

		public IEnumerator RestoreAccount(string code, string token, string identifier, Action<RestoreAccountResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RestoreAccount");
				// Success is a bool? here, unlike the plain bool in the guild calls, so a stored
				// [null] is accepted.
				success(new RestoreAccountResponse{
					Success = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトルを全て終了する
		 */
		public IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success)
		{
			return RetireAllUnfinishedReplayBattle(characterId, success, null, null, null);
		}

		public IEnumerator RetireAllUnfinishedReplayBattle(int characterId, Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("RetireAllUnfinishedReplayBattle");
				// Returns the stored CharacterInfo. No replay battle state is changed.
				success(new RetireAllUnfinishedReplayBattleResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールプレイ結果保存
		 */
		public IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success)
		{
			return SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, null, null, null);
		}

		/// <summary>
		/// Example: [true, reward, info] gives IsSuccess true. replayBattleId and playRecord do not
		/// affect the reward.
		/// </summary>
		public IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveHolePlayRecord");
				// Expects [bool?, ReplayBattleRewardInfo, CharacterInfo].
				success(new SaveHolePlayRecordResponse{
					IsSuccess = (bool?)(arguments[0]) ,
					RewardInfo = (ReplayBattleRewardInfo)(arguments[1]) ,
					CharacterInfo = (CharacterInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リアルタイムバトルの中断操作を認識する
		 */
		public IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, Action<SaveRealtimeActivityResponse> success)
		{
			return SaveRealtimeActivity(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, param1, param2, param3, activityType, success, null, null, null);
		}

		/// <summary>
		/// creatorId and roomState are int? here but plain int in the other realtime calls. The
		/// response still reads only index 0.
		/// </summary>
		public IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, Action<SaveRealtimeActivityResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveRealtimeActivity");
				success(new SaveRealtimeActivityResponse{
					InSession = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リアルタイムバトルの打数を集計するためのAPI
		 */
		public IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, Action<SaveRealtimeBattlePlayRecordResponse> success)
		{
			return SaveRealtimeBattlePlayRecord(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterHoleSetCode, masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount, success, null, null, null);
		}

		public IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, Action<SaveRealtimeBattlePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveRealtimeBattlePlayRecord");
				// Reports InSession as a bool? at index 0, like SaveRealtimeActivity, but it needs
				// its own key.
				success(new SaveRealtimeBattlePlayRecordResponse{
					InSession = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リアルタイムバトルのチャットログを保存
		 */
		public IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, Action<SaveRealtimeChatLogResponse> success)
		{
			return SaveRealtimeChatLog(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, spokeAt, chatType, message, otherMemberIds, success, null, null, null);
		}

		public IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, Action<SaveRealtimeChatLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveRealtimeChatLog");
				// The chat message is not kept. Only the stored InSession value reaches success.
				success(new SaveRealtimeChatLogResponse{
					InSession = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * スタンプ設置
		 */
		public IEnumerator SaveStampPosition(int characterId, List<int?> stampCodes, Action<SaveStampPositionResponse> success)
		{
			return SaveStampPosition(characterId, stampCodes, success, null, null, null);
		}

		public IEnumerator SaveStampPosition(int characterId, List<int?> stampCodes, Action<SaveStampPositionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveStampPosition");
				// stampCodes may contain nulls. Success is a nullable bool taken from index 0.
				success(new SaveStampPositionResponse{
					Success = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 移籍パスワードを変更する
		 */
		public IEnumerator SaveTranshipmentPassword(string token, Action<SaveTranshipmentPasswordResponse> success)
		{
			return SaveTranshipmentPassword(token, success, null, null, null);
		}

		public IEnumerator SaveTranshipmentPassword(string token, Action<SaveTranshipmentPasswordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveTranshipmentPassword");
				// token is not stored anywhere. A stored [true] reports success.
				success(new SaveTranshipmentPasswordResponse{
					Success = (bool?)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * チュートリアル進行状態保存
		 */
		public IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success)
		{
			return SaveTutorialProgress(tutorialStep, success, null, null, null);
		}

		public IEnumerator SaveTutorialProgress(int tutorialStep, Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SaveTutorialProgress");
				// TutorialStep comes from the stored int, not from the tutorialStep argument, so
				// store the value the test expects to see echoed back.
				success(new SaveTutorialProgressResponse{
					TutorialStep = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ギルド名検索
		 */
		public IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success)
		{
			return SearchGuild(characterId, name, success, null, null, null);
		}

		public IEnumerator SearchGuild(int characterId, string name, Action<SearchGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SearchGuild");
				// name does not filter the stored guilds; the whole list comes back.
				success(new SearchGuildResponse{
					Guilds = (List<GuildInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * userのcharacter選択
		 */
		public IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success)
		{
			return SelectCharacter(characterId, success, null, null, null);
		}

		public IEnumerator SelectCharacter(int characterId, Action<SelectCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SelectCharacter");
				// Example: [3] gives CharacterId 3, whichever characterId was passed.
				success(new SelectCharacterResponse{
					CharacterId = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 装備を売る
		 */
		public IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success)
		{
			return SellCharacterEquipment(characterId, characterItemList, success, null, null, null);
		}

		/// <summary>
		/// Example: [150, equip] gives Price 150 for any list of sold items, including an empty
		/// one.
		/// </summary>
		public IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SellCharacterEquipment");
				// Expects [int Price, CharacterEquipmentInfo].
				success(new SellCharacterEquipmentResponse{
					Price = (int)(arguments[0]) ,
					CharacterEquipmentInfo = (CharacterEquipmentInfo)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 不用になったアイテムを目玉Gに交換する
		 */
		public IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success)
		{
			return SellCharacterItem(characterId, characterItemId, amount, success, null, null, null);
		}

		public IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, Action<SellCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SellCharacterItem");
				// Price is stored, not computed from amount: a stored [50] gives Price 50 for any
				// amount.
				success(new SellCharacterItemResponse{
					Price = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーにテストプレイヤー報酬を送信する
		 */
		public IEnumerator SendReward(int userId, int characterId, int total, Action<SendRewardResponse> success)
		{
			return SendReward(userId, characterId, total, success, null, null, null);
		}

		/// <summary>
		/// Example: { "ok", "gold", "100", "msg" } works, while { "ok", "gold", 100, "msg" } throws
		/// at Amount.
		/// </summary>
		public IEnumerator SendReward(int userId, int characterId, int total, Action<SendRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SendReward");
				// All four fields are strings, including Amount, so a boxed number fails the cast.
				success(new SendRewardResponse{
					Status = (string)(arguments[0]) ,
					RewardType = (string)(arguments[1]) ,
					Amount = (string)(arguments[2]) ,
					Message = (string)(arguments[3]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ユーザーフラグを設定する
		 */
		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success)
		{
			return SetUserFlag(key, value, success, null, null, null);
		}

		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SetUserFlag");
				// Returns the stored flag list, not a list containing the key and value that were
				// just set.
				success(new SetUserFlagResponse{
					UserFlags = (List<UserFlagInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * SNSアクティベート
		 */
		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success)
		{
			return SnsActivate(deviceUniqueId, snsId, success, null, null, null);
		}

		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SnsActivate");
				// Status is a string taken from index 0.
				success(new SnsActivateResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * SNSログイン
		 */
		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success)
		{
			return SnsLogin(deviceUniqueId, snsId, success, null, null, null);
		}

		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SnsLogin");
				// Uses its own key, separate from GameLogin and SnsActivate, even though the
				// parameters are the same.
				success(new SnsLoginResponse{
					Status = (string)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールプレイ開始
		 */
		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success)
		{
			return StartHole(characterId, masterHoleCode, success, null, null, null);
		}

		/// <summary>
		/// Example: { true, "key", hole } gives SessionKey "key". The key a test later passes to
		/// FinishHole is not compared with it.
		/// </summary>
		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("StartHole");
				// Expects [bool Started, string SessionKey, CharacterHoleInfo].
				success(new StartHoleResponse{
					Started = (bool)(arguments[0]) ,
					SessionKey = (string)(arguments[1]) ,
					CharacterHoleInfo = (CharacterHoleInfo)(arguments[2]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ナイトメアステージを開始する
		 */
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success)
		{
			return StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, null, null, null);
		}

		/// <summary>
		/// Example: [true, "k"] gives Allowed true and SessionKey "k".
		/// </summary>
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("StartNightmareStage");
				// The sessionKey argument is not echoed back. The returned key comes from element
				// 1.
				success(new StartNightmareStageResponse{
					Allowed = (bool)(arguments[0]) ,
					SessionKey = (string)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * リプレイバトル開始ホール開始
		 */
		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success)
		{
			return StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
		}

		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("StartReplayBattleHole");
				// HolePlayRecordInfo comes from index 0 for any replay battle and hole.
				success(new StartReplayBattleHoleResponse{
					HolePlayRecordInfo = (HolePlayRecordInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ開始
		 */
		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success)
		{
			return StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
		}

		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("StartTrialEventStage");
				// The layout is [bool Allowed, string SessionKey]. [false, null] delivers a
				// refusal with no key through success.
				success(new StartTrialEventStageResponse{
					Allowed = (bool)(arguments[0]) ,
					SessionKey = (string)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ステージ開始
		 */
		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success)
		{
			return StartTrialStage(characterId, trialStageNumber, success, null, null, null);
		}

		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("StartTrialStage");
				// Same two-element layout as StartTrialEventStage, under its own key.
				success(new StartTrialStageResponse{
					Allowed = (bool)(arguments[0]) ,
					SessionKey = (string)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * キャラクター装備のロック切り替え
		 */
		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success)
		{
			return SwitchLockCharacterEquipment(characterId, characterItemId, success, null, null, null);
		}

		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("SwitchLockCharacterEquipment");
				// The lock state is not toggled. Each step returns the stored item as registered,
				// so repeated switches see no change unless the test edits that object.
				success(new SwitchLockCharacterEquipmentResponse{
					CharacterItemInfo = (CharacterItemInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 全てのホールをアンロックする
		 */
		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success)
		{
			return UnlockAllHoles(characterId, success, null, null, null);
		}

		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UnlockAllHoles");
				// Unlocked is a plain bool. A stored [true] does not add anything to the stored
				// hole lists.
				success(new UnlockAllHolesResponse{
					Unlocked = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * ホールを解放する
		 */
		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success)
		{
			return UnlockHole(characterId, masterHoleCode, success, null, null, null);
		}

		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UnlockHole");
				// Uses the same single-bool layout as UnlockAllHoles, under its own key.
				success(new UnlockHoleResponse{
					Unlocked = (bool)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アンロックされたホールの一覧
		 */
		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success)
		{
			return UnlockedHoleList(characterId, success, null, null, null);
		}

		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UnlockedHoleList");
				// UnlockedHoles must be a List<CharacterHoleInfo>, the same type
				// CharacterUnlockedHoleList reads.
				success(new UnlockedHoleListResponse{
					UnlockedHoles = (List<CharacterHoleInfo>)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * アイテムを使用する
		 */
		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success)
		{
			return UseCharacterItem(characterId, characterItemId, success, null, null, null);
		}

		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UseCharacterItem");
				// Returns the stored CharacterInfo. The used item is not removed from any stored
				// list.
				success(new UseCharacterItemResponse{
					CharacterInfo = (CharacterInfo)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * 招待コード処理
		 */
		public IEnumerator UseInviteCode(int characterId, string inviteCode, Action<UseInviteCodeResponse> success)
		{
			return UseInviteCode(characterId, inviteCode, success, null, null, null);
		}

		/// <summary>
		/// Example: [true, 4] gives Success true and AllPresentCount 4. A stored ["true", 4] throws
		/// InvalidCastException at index 0.
		/// </summary>
		public IEnumerator UseInviteCode(int characterId, string inviteCode, Action<UseInviteCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UseInviteCode");
				// UseInviteCode, UsePassCode and UseSerialCode share this layout: [bool, int].
				success(new UseInviteCodeResponse{
					Success = (bool)(arguments[0]) ,
					AllPresentCount = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * パスコード入力
		 */
		public IEnumerator UsePassCode(int characterId, string passCode, Action<UsePassCodeResponse> success)
		{
			return UsePassCode(characterId, passCode, success, null, null, null);
		}

		public IEnumerator UsePassCode(int characterId, string passCode, Action<UsePassCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UsePassCode");
				// The same [bool, int] list instance may be registered under this key and the
				// invite and serial code keys.
				success(new UsePassCodeResponse{
					Success = (bool)(arguments[0]) ,
					AllPresentCount = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * SerialCode処理
		 */
		public IEnumerator UseSerialCode(int characterId, string serialCode, Action<UseSerialCodeResponse> success)
		{
			return UseSerialCode(characterId, serialCode, success, null, null, null);
		}

		public IEnumerator UseSerialCode(int characterId, string serialCode, Action<UseSerialCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("UseSerialCode");
				// serialCode is not checked. A stored [false, 0] reports a rejection through
				// success.
				success(new UseSerialCodeResponse{
					Success = (bool)(arguments[0]) ,
					AllPresentCount = (int)(arguments[1]) ,
				});
			}
			yield return null;
		}
				
		/**
		 * レシートの検証
		 */
		public IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, Action<VerifyPurchaseTransactionResponse> success)
		{
			return VerifyPurchaseTransaction(userId, characterId, productId, success, null, null, null);
		}

		public IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, Action<VerifyPurchaseTransactionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = GetDummySuccess("VerifyPurchaseTransaction");
				// Status is an int here. Example: [0] gives Status 0, while a status stored as a
				// string throws InvalidCastException.
				success(new VerifyPurchaseTransactionResponse{
					Status = (int)(arguments[0]) ,
				});
			}
			yield return null;
		}
				
		
		/// エラーハンドルを行う
		private bool HandleError(RpcErrorHandler errorHandler)
		{
			// This is checked before any stored values are read, so an error call needs no
			// SetDummySuccess entry for that name.
			if (IsError)
			{
				// Both branches pass the same four fields of the stored RpcError. If the handler
				// throws, the exception leaves MoveNext, so neither the true result nor the
				// success callback is reached.
				if (null != errorHandler)
				{
					// The per-call handler takes precedence, and the general ErrorHandler is not
					// called in that case.
					errorHandler(error.ErrorType, error.Code, error.Message, error.TargetScene);
				}
				// 個別のハンドラが無い時は、外部から与えられたハンドラを呼び出す
				else
				{
					// Calling a null delegate throws NullReferenceException, so ErrorHandler must
					// be set whenever an error is used with the short overloads, which pass null
					// as the handler.
					ErrorHandler(error.ErrorType, error.Code, error.Message, error.TargetScene);
				}

				// True tells the caller to skip the success callback.
				return true;
			}
			else
			{
				// False is returned without consulting any handler, even when ErrorHandler is
				// null, so success-only setups need not assign one.
				return false;
			}
		}
	}
}
