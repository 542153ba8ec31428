/*
 * Turns callback-style APIInterface calls into Solleren.IteratorTasks tasks, with one or two
 * extension methods per call. Each method that takes progress creates its own cancellation source,
 * a closure that checks that source's token, and an optional progress delegate. It then builds a
 * Task whose function forwards the caller's arguments, the Task's success callback, a
 * ThrowOnError-based error handler, the cancellation check and the progress delegate to the
 * matching APIInterface method. The source is stored in the task's Cancellation property, so
 * cancelling through the task is what the forwarded check reads. The shorter overloads only pass
 * progress: null to the full one.
 */
namespace IxreLix.Network
{
	public static partial class APIApiExtensions
	{
		/// <summary>
		/// This call is reached only through the overload that takes progress, so callers that want
		/// no reporting pass null themselves. The returned task's Cancellation is the same source
		/// whose token the forwarded check reads.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CheckClearHoleResponse> CheckClearHoleAsync(this APIInterface api, int characterId, int holeId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source is made for every call, so cancelling one returned task leaves every
			// other task built by these wrappers untouched.
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			// The closure captures cts directly rather than reading the task's Cancellation
			// property. The check therefore reads this source even if the api invokes it before
			// the object initializer below has assigned Cancellation.
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			// Stays null when no progress object is given, and the api then receives
			// reportProgress: null. Otherwise it holds the Report method bound to that particular
			// progress instance.
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			// The lambda body, and so the api request, runs only when the Task invokes this
			// function with its success callback. Building the task does not start the call.
			// Whatever CheckClearHole returns is handed back to the Task as this function's
			// result.
			return new Solleren.IteratorTasks.Task<CheckClearHoleResponse>((System.Action<CheckClearHoleResponse> success) =>
			{
				// Arguments are passed by name, so characterId and holeId, both int, cannot swap
				// silently if the api method's parameter order changes. Every invocation wraps
				// ThrowOnError in a fresh RpcErrorHandler.
				return api.CheckClearHole(
					characterId: characterId,
					holeId: holeId,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				// Set in the object initializer after the constructor returns and before the
				// caller gets the task. Every task from this method therefore carries the source
				// that the closure above checks.
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. Example: ClearTrialEventStageAsync(api, 7, 12, 3) ends in
		/// api.ClearTrialEventStage(characterId: 7, masterTrialEventCode: 12, stageNumber: 3, ...)
		/// with reportProgress null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ClearTrialEventStageResponse> ClearTrialEventStageAsync(this APIInterface api, int characterId, int masterTrialEventCode, int stageNumber)
		{
			return ClearTrialEventStageAsync(api, characterId: characterId, masterTrialEventCode: masterTrialEventCode, stageNumber: stageNumber, progress: null);
		}

		/// <summary>
		/// Follows the same steps as CheckClearHoleAsync: its own cancellation source, an optional
		/// progress delegate, and deferred forwarding of the three ints by name.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ClearTrialEventStageResponse> ClearTrialEventStageAsync(this APIInterface api, int characterId, int masterTrialEventCode, int stageNumber, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			// The three ints are captured as they were when this method ran. Later changes to the
			// caller's variables do not reach the request made when the Task invokes the function.
			return new Solleren.IteratorTasks.Task<ClearTrialEventStageResponse>((System.Action<ClearTrialEventStageResponse> success) =>
			{
				return api.ClearTrialEventStage(
					characterId: characterId,
					masterTrialEventCode: masterTrialEventCode,
					stageNumber: stageNumber,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Example: ClearTrialStageAsync(api, 5, 3) calls the overload below with progress null.
		/// The report delegate stays null, and api.ClearTrialStage receives characterId 5,
		/// stageNumber 3 and reportProgress null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ClearTrialStageResponse> ClearTrialStageAsync(this APIInterface api, int characterId, int stageNumber)
		{
			return ClearTrialStageAsync(api, characterId: characterId, stageNumber: stageNumber, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ClearTrialStageResponse> ClearTrialStageAsync(this APIInterface api, int characterId, int stageNumber, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// Each call gets its own source here as well. Reusing a source across calls would let
			// one cancellation reach several requests.
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ClearTrialStageResponse>((System.Action<ClearTrialStageResponse> success) =>
			{
				// Only characterId and stageNumber are request inputs. The other four arguments
				// are the same plumbing that every wrapper in this class passes.
				return api.ClearTrialStage(
					characterId: characterId,
					stageNumber: stageNumber,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// The list reference is passed on as given, and a null list is forwarded as null with no
		/// check in this wrapper.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CombineEquipmentResponse> CombineEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, System.Collections.Generic.List<int> mergeCharacterItemIdList)
		{
			return CombineEquipmentAsync(api, characterId: characterId, baseCharacterItemId: baseCharacterItemId, mergeCharacterItemIdList: mergeCharacterItemIdList, progress: null);
		}

		/// <summary>
		/// The lambda captures mergeCharacterItemIdList by reference. Items the caller adds or
		/// removes after this method returns, but before the Task invokes its function, are part of
		/// what the api receives. Callers that need a fixed set should stop changing the list until
		/// the task has run.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CombineEquipmentResponse> CombineEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, System.Collections.Generic.List<int> mergeCharacterItemIdList, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CombineEquipmentResponse>((System.Action<CombineEquipmentResponse> success) =>
			{
				return api.CombineEquipment(
					characterId: characterId,
					baseCharacterItemId: baseCharacterItemId,
					mergeCharacterItemIdList: mergeCharacterItemIdList,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Both strings go through unchanged, null or empty included. Nothing in this wrapper
		/// validates code or token.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmAccountResponse> ConfirmAccountAsync(this APIInterface api, string code, string token)
		{
			return ConfirmAccountAsync(api, code: code, token: token, progress: null);
		}

		/// <summary>
		/// Unlike most wrappers here, this one takes no characterId. Only code and token are
		/// forwarded, along with the shared callbacks.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmAccountResponse> ConfirmAccountAsync(this APIInterface api, string code, string token, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConfirmAccountResponse>((System.Action<ConfirmAccountResponse> success) =>
			{
				// Since code and token are both strings, the named arguments are what keep them
				// from being swapped if the api signature is reordered.
				return api.ConfirmAccount(
					code: code,
					token: token,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. For example, (api, 2, 40) becomes ConfirmHole with
		/// characterId 2 and masterHoleCode 40.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmHoleResponse> ConfirmHoleAsync(this APIInterface api, int characterId, int masterHoleCode)
		{
			return ConfirmHoleAsync(api, characterId: characterId, masterHoleCode: masterHoleCode, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConfirmHoleResponse> ConfirmHoleAsync(this APIInterface api, int characterId, int masterHoleCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A fresh cancellation source, paired with the Cancellation assignment below, as in
			// every full overload.
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConfirmHoleResponse>((System.Action<ConfirmHoleResponse> success) =>
			{
				return api.ConfirmHole(
					characterId: characterId,
					masterHoleCode: masterHoleCode,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Takes trialEventCode and trialEventStageNumber and forwards them under those names.
		/// ClearTrialEventStageAsync names its matching inputs masterTrialEventCode and
		/// stageNumber, so each wrapper must keep the names of its own api method.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmTrialEventStageResponse> ConfirmTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber)
		{
			return ConfirmTrialEventStageAsync(api, characterId: characterId, trialEventCode: trialEventCode, trialEventStageNumber: trialEventStageNumber, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConfirmTrialEventStageResponse> ConfirmTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConfirmTrialEventStageResponse>((System.Action<ConfirmTrialEventStageResponse> success) =>
			{
				// The named arguments must match ConfirmTrialEventStage's parameter names exactly.
				// A renamed api parameter fails at compile time here rather than passing values in
				// the wrong slot.
				return api.ConfirmTrialEventStage(
					characterId: characterId,
					trialEventCode: trialEventCode,
					trialEventStageNumber: trialEventStageNumber,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. The input is named trialStageNumber here, while
		/// ClearTrialStageAsync calls its equivalent stageNumber.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmTrialStageResponse> ConfirmTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber)
		{
			return ConfirmTrialStageAsync(api, characterId: characterId, trialStageNumber: trialStageNumber, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConfirmTrialStageResponse> ConfirmTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConfirmTrialStageResponse>((System.Action<ConfirmTrialStageResponse> success) =>
			{
				// The request input is only characterId and trialStageNumber. Cancellation and
				// progress flow through the same closures built above.
				return api.ConfirmTrialStage(
					characterId: characterId,
					trialStageNumber: trialStageNumber,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Has no request inputs, so ConfirmUserAppRewardAsync(api) is exactly the full overload
		/// with progress null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConfirmUserAppRewardResponse> ConfirmUserAppRewardAsync(this APIInterface api)
		{
			return ConfirmUserAppRewardAsync(api, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConfirmUserAppRewardResponse> ConfirmUserAppRewardAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConfirmUserAppRewardResponse>((System.Action<ConfirmUserAppRewardResponse> success) =>
			{
				// Only the four callback arguments are forwarded, because this api call takes no
				// request data of its own.
				return api.ConfirmUserAppReward(
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// purchaseData and signature are forwarded as given, with no parsing or checking in this
		/// wrapper.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConsumeAndroidReceiptResponse> ConsumeAndroidReceiptAsync(this APIInterface api, int characterId, string purchaseData, string signature)
		{
			return ConsumeAndroidReceiptAsync(api, characterId: characterId, purchaseData: purchaseData, signature: signature, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConsumeAndroidReceiptResponse> ConsumeAndroidReceiptAsync(this APIInterface api, int characterId, string purchaseData, string signature, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConsumeAndroidReceiptResponse>((System.Action<ConsumeAndroidReceiptResponse> success) =>
			{
				// Two adjacent string inputs are passed by name, so purchaseData and signature
				// cannot trade places through a parameter reorder.
				return api.ConsumeAndroidReceipt(
					characterId: characterId,
					purchaseData: purchaseData,
					signature: signature,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. The receipt string is passed along untouched.
		/// </summary>
		public static Solleren.IteratorTasks.Task<ConsumeIosReceiptResponse> ConsumeIosReceiptAsync(this APIInterface api, int characterId, string receipt)
		{
			return ConsumeIosReceiptAsync(api, characterId: characterId, receipt: receipt, progress: null);
		}

		public static Solleren.IteratorTasks.Task<ConsumeIosReceiptResponse> ConsumeIosReceiptAsync(this APIInterface api, int characterId, string receipt, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<ConsumeIosReceiptResponse>((System.Action<ConsumeIosReceiptResponse> success) =>
			{
				// The receipt is captured when the wrapper runs, and since strings are immutable,
				// it is that exact value the api receives.
				return api.ConsumeIosReceipt(
					characterId: characterId,
					receipt: receipt,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Passes all thirteen inputs plus progress: null through by name. Example: firstId 10,
		/// secondId null, thirdId null, fourthId null arrive at the api as 10, null, null, null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateAndStartRealtimeBattleResponse> CreateAndStartRealtimeBattleAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, System.Nullable<int> realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, System.Nullable<int> firstId, System.Nullable<int> secondId, System.Nullable<int> thirdId, System.Nullable<int> fourthId)
		{
			return CreateAndStartRealtimeBattleAsync(api, roomName: roomName, roomDisplayName: roomDisplayName, creatorId: creatorId, roomState: roomState, realtimeBattleId: realtimeBattleId, characterId: characterId, masterRealtimeHoleSetCode: masterRealtimeHoleSetCode, difficulty: difficulty, holeCount: holeCount, firstId: firstId, secondId: secondId, thirdId: thirdId, fourthId: fourthId, progress: null);
		}

		/// <summary>
		/// The five Nullable&lt;int&gt; inputs are passed as nullable values, so a null
		/// realtimeBattleId or slot id stays null all the way to the api call.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateAndStartRealtimeBattleResponse> CreateAndStartRealtimeBattleAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, System.Nullable<int> realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, System.Nullable<int> firstId, System.Nullable<int> secondId, System.Nullable<int> thirdId, System.Nullable<int> fourthId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateAndStartRealtimeBattleResponse>((System.Action<CreateAndStartRealtimeBattleResponse> success) =>
			{
				// This is the longest argument list in the class, and named arguments keep the
				// many adjacent int parameters (creatorId, roomState, characterId, difficulty,
				// holeCount) from being mismatched.
				return api.CreateAndStartRealtimeBattle(
					roomName: roomName,
					roomDisplayName: roomDisplayName,
					creatorId: creatorId,
					roomState: roomState,
					realtimeBattleId: realtimeBattleId,
					characterId: characterId,
					masterRealtimeHoleSetCode: masterRealtimeHoleSetCode,
					difficulty: difficulty,
					holeCount: holeCount,
					firstId: firstId,
					secondId: secondId,
					thirdId: thirdId,
					fourthId: fourthId,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. The name string is passed as given, with no length or
		/// content checks here.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateCharacterResponse> CreateCharacterAsync(this APIInterface api, string name, int masterCharacterCode)
		{
			return CreateCharacterAsync(api, name: name, masterCharacterCode: masterCharacterCode, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateCharacterResponse> CreateCharacterAsync(this APIInterface api, string name, int masterCharacterCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateCharacterResponse>((System.Action<CreateCharacterResponse> success) =>
			{
				// name and masterCharacterCode go through by name alongside the shared error,
				// cancellation and progress arguments.
				return api.CreateCharacter(
					name: name,
					masterCharacterCode: masterCharacterCode,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// exclusiveCharacterIds is a list of Nullable&lt;int&gt;, so individual entries may be
		/// null and are forwarded unchanged within the list.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateEncountReplayBattleResponse> CreateEncountReplayBattleAsync(this APIInterface api, int characterId, System.Collections.Generic.List<System.Nullable<int>> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode)
		{
			return CreateEncountReplayBattleAsync(api, characterId: characterId, exclusiveCharacterIds: exclusiveCharacterIds, masterHoleSetCode: masterHoleSetCode, progress: null);
		}

		/// <summary>
		/// masterHoleSetCode is nullable here, unlike the plain int that CreateReplayBattleAsync
		/// takes. A null value is forwarded as null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateEncountReplayBattleResponse> CreateEncountReplayBattleAsync(this APIInterface api, int characterId, System.Collections.Generic.List<System.Nullable<int>> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateEncountReplayBattleResponse>((System.Action<CreateEncountReplayBattleResponse> success) =>
			{
				// The list is captured by reference, so the api sees its contents as they are when
				// the Task invokes this function, not as they were when the wrapper ran.
				return api.CreateEncountReplayBattle(
					characterId: characterId,
					exclusiveCharacterIds: exclusiveCharacterIds,
					masterHoleSetCode: masterHoleSetCode,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// recommended and autoApproval are Nullable&lt;bool&gt;, so each can be true, false or
		/// null, and all three states are forwarded as given.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateGuildResponse> CreateGuildAsync(this APIInterface api, int characterId, string name, string comment, System.Nullable<bool> recommended, System.Nullable<bool> autoApproval)
		{
			return CreateGuildAsync(api, characterId: characterId, name: name, comment: comment, recommended: recommended, autoApproval: autoApproval, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateGuildResponse> CreateGuildAsync(this APIInterface api, int characterId, string name, string comment, System.Nullable<bool> recommended, System.Nullable<bool> autoApproval, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateGuildResponse>((System.Action<CreateGuildResponse> success) =>
			{
				// The two strings and two nullable flags are passed by name, so name and comment
				// cannot be swapped by a parameter reorder.
				return api.CreateGuild(
					characterId: characterId,
					name: name,
					comment: comment,
					recommended: recommended,
					autoApproval: autoApproval,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// stamp is a plain bool, so this wrapper cannot express an unset value for it. The message
		/// string is forwarded as given.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateGuildMessageResponse> CreateGuildMessageAsync(this APIInterface api, int guildId, int characterId, string message, bool stamp)
		{
			return CreateGuildMessageAsync(api, guildId: guildId, characterId: characterId, message: message, stamp: stamp, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateGuildMessageResponse> CreateGuildMessageAsync(this APIInterface api, int guildId, int characterId, string message, bool stamp, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateGuildMessageResponse>((System.Action<CreateGuildMessageResponse> success) =>
			{
				// guildId comes before characterId here, and passing by name keeps these two int
				// values tied to the right api parameters.
				return api.CreateGuildMessage(
					guildId: guildId,
					characterId: characterId,
					message: message,
					stamp: stamp,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null, passing guildId and characterId on unchanged.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateGuildRequestApplyResponse> CreateGuildRequestApplyAsync(this APIInterface api, int guildId, int characterId)
		{
			return CreateGuildRequestApplyAsync(api, guildId: guildId, characterId: characterId, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateGuildRequestApplyResponse> CreateGuildRequestApplyAsync(this APIInterface api, int guildId, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateGuildRequestApplyResponse>((System.Action<CreateGuildRequestApplyResponse> success) =>
			{
				return api.CreateGuildRequestApply(
					guildId: guildId,
					characterId: characterId,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Takes three int ids: the guild, the acting character and the invited character. They are
		/// easy to confuse positionally, so calls through the short overload must keep that order.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateGuildRequestInviteResponse> CreateGuildRequestInviteAsync(this APIInterface api, int guildId, int characterId, int invitedCharacterId)
		{
			return CreateGuildRequestInviteAsync(api, guildId: guildId, characterId: characterId, invitedCharacterId: invitedCharacterId, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateGuildRequestInviteResponse> CreateGuildRequestInviteAsync(this APIInterface api, int guildId, int characterId, int invitedCharacterId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateGuildRequestInviteResponse>((System.Action<CreateGuildRequestInviteResponse> success) =>
			{
				// Named forwarding ties characterId and invitedCharacterId to their own parameters
				// inside the wrapper, even though the caller passes them positionally.
				return api.CreateGuildRequestInvite(
					guildId: guildId,
					characterId: characterId,
					invitedCharacterId: invitedCharacterId,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. Here masterHoleSetCode is a non-nullable int.
		/// </summary>
		public static Solleren.IteratorTasks.Task<CreateReplayBattleResponse> CreateReplayBattleAsync(this APIInterface api, int characterId, int masterHoleSetCode)
		{
			return CreateReplayBattleAsync(api, characterId: characterId, masterHoleSetCode: masterHoleSetCode, progress: null);
		}

		public static Solleren.IteratorTasks.Task<CreateReplayBattleResponse> CreateReplayBattleAsync(this APIInterface api, int characterId, int masterHoleSetCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<CreateReplayBattleResponse>((System.Action<CreateReplayBattleResponse> success) =>
			{
				// Only the two ints are forwarded as request data, along with the standard four
				// callback arguments.
				return api.CreateReplayBattle(
					characterId: characterId,
					masterHoleSetCode: masterHoleSetCode,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null, passing loginId and nickname as given.
		/// </summary>
		public static Solleren.IteratorTasks.Task<DebugRegisterUserResponse> DebugRegisterUserAsync(this APIInterface api, string loginId, string nickname)
		{
			return DebugRegisterUserAsync(api, loginId: loginId, nickname: nickname, progress: null);
		}

		public static Solleren.IteratorTasks.Task<DebugRegisterUserResponse> DebugRegisterUserAsync(this APIInterface api, string loginId, string nickname, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<DebugRegisterUserResponse>((System.Action<DebugRegisterUserResponse> success) =>
			{
				// Both strings go through by name, so loginId and nickname cannot be exchanged by
				// a parameter reorder.
				return api.DebugRegisterUser(
					loginId: loginId,
					nickname: nickname,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. loginId is the only request input.
		/// </summary>
		public static Solleren.IteratorTasks.Task<DebugRemoveUserResponse> DebugRemoveUserAsync(this APIInterface api, string loginId)
		{
			return DebugRemoveUserAsync(api, loginId: loginId, progress: null);
		}

		public static Solleren.IteratorTasks.Task<DebugRemoveUserResponse> DebugRemoveUserAsync(this APIInterface api, string loginId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<DebugRemoveUserResponse>((System.Action<DebugRemoveUserResponse> success) =>
			{
				// The request carries just loginId. As in every wrapper, errors go to ThrowOnError
				// rather than to a caller-supplied handler.
				return api.DebugRemoveUser(
					loginId: loginId,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. Example: (api, 1, 55, 9) becomes DecideReplayBattleHole
		/// with characterId 1, replayBattleId 55 and masterHoleCode 9.
		/// </summary>
		public static Solleren.IteratorTasks.Task<DecideReplayBattleHoleResponse> DecideReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode)
		{
			return DecideReplayBattleHoleAsync(api, characterId: characterId, replayBattleId: replayBattleId, masterHoleCode: masterHoleCode, progress: null);
		}

		public static Solleren.IteratorTasks.Task<DecideReplayBattleHoleResponse> DecideReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<DecideReplayBattleHoleResponse>((System.Action<DecideReplayBattleHoleResponse> success) =>
			{
				// The three ints are named at the call, which is what keeps replayBattleId and
				// masterHoleCode from trading values.
				return api.DecideReplayBattleHole(
					characterId: characterId,
					replayBattleId: replayBattleId,
					masterHoleCode: masterHoleCode,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				Cancellation = cts
			};
		}
		/// <summary>
		/// Forwards with progress: null. level and skillLevel are sent as plain ints, with no range
		/// check in this wrapper.
		/// </summary>
		public static Solleren.IteratorTasks.Task<EditCharacterItemResponse> EditCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int level, int skillLevel)
		{
			return EditCharacterItemAsync(api, characterId: characterId, characterItemId: characterItemId, level: level, skillLevel: skillLevel, progress: null);
		}

		/// <summary>
		/// Built with the same steps as every full overload here: a fresh source, a closure over
		/// it, and a progress delegate that is null when no progress is given.
		/// </summary>
		public static Solleren.IteratorTasks.Task<EditCharacterItemResponse> EditCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int level, int skillLevel, Solleren.IteratorTasks.IProgress<float> progress)
		{
			Solleren.IteratorTasks.CancellationTokenSource cts = new Solleren.IteratorTasks.CancellationTokenSource();
			System.Action throwIfCancellationRequested = () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			System.Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Solleren.IteratorTasks.Task<EditCharacterItemResponse>((System.Action<EditCharacterItemResponse> success) =>
			{
				// All four ints are forwarded by name, so level and skillLevel, which sit next to
				// each other, reach the matching api parameters.
				return api.EditCharacterItem(
					characterId: characterId,
					characterItemId: characterItemId,
					level: level,
					skillLevel: skillLevel,
					success: success,
					error: new RpcErrorHandler(ThrowOnError),
					throwIfCancelRequested: throwIfCancellationRequested,
					reportProgress: report
				);
			})
			{
				// Assigned before the task is returned, so the caller can cancel through the task
				// the same source that throwIfCancellationRequested checks.
				Cancellation = cts
			};
		}
	}
}
