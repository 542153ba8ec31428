/*
 * Holds one character's record for a golf hole along with per-play state, such as cup position,
 * wind, hole set position, and trial and nightmare stage data, and drives the server calls that
 * confirm, start and finish holes and stages. Hole data is looked up in master tables by
 * MasterHoleCode or HoleSetCode, except in nightmare mode, where the stage hole data stored on the
 * instance is used. Each server call follows one shape: build a task, act in OnComplete only when
 * it completed, and hand StartTask a callback that repeats the whole call. The server session key
 * is kept in SharedObjectManager under sharedKeySession. Static helpers keep the shared list of
 * unlocked holes, hiding holes whose course lies beyond lastCourseId, and a hand-written JSON
 * round trip covers the four record fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;
using Eagle;

namespace IxreLix.Network
{
using Solleren.IteratorTasks;
	[System.Serializable]
	public class CharacterHoleInfo
	{
		/// <summary>
		/// Key in SharedObjectManager for the session key the server returns from a start call;
		/// FinishNightmareStage reads it back when reporting the stage result.
		/// </summary>
		public static readonly string sharedKeySession = "SinglePlayGolfCourseSessionKey";
		/// <summary>
		/// Keyed by strokes minus par, from -5 to 3; GetScoreSpriteName handles a one-stroke hole
		/// before it consults this table.
		/// </summary>
		static readonly Dictionary<int, string> scoreSpriteNames = new Dictionary<int, string>()
		{
			{-5, "Score Phoenix"},
			{-4, "Score Condor"},
			{-3, "Score Albatross"},
			{-2, "Score Eagle"},
			{-1, "Score Birdie"},
			{0, "Score Par"},
			{1, "Score Bogey"},
			{2, "Score Doublebogey"},
			{3, "Score Triplebogey"},
		};

		/// <summary>
		/// Highest course code the player may see; it is static, so it applies to every instance.
		/// With the default 0, any hole whose course code is above 0 counts as restricted.
		/// </summary>
		public static int lastCourseId = 0;

		/// <summary>
		/// Stays -1 until a stage setup picks a cup position or a replay record supplies one.
		/// </summary>
		int greenType = -1;

		public CharacterHoleInfo ()
		{
		}

		/// <summary>
		/// Null records mean the hole has no stored stroke or play points result yet; IsClear
		/// treats a null stroke record as not cleared.
		/// </summary>
		public CharacterHoleInfo (int characterId, int masterHoleCode, int? strokeRecord, int? playPointsRecord)
		{
			CharacterId = characterId;
			MasterHoleCode = masterHoleCode;
			StrokeRecord = strokeRecord;
			PlayPointsRecord = playPointsRecord;
		}

		public int GreenType { get { return greenType; } set { greenType = value; } }
		float windAngle = 0.0f;
		public float WindAngle { get { return 0.0f; /* wind angle */; } set { windAngle = value; } }
		float windVelocity = 0.0f;
		public float WindVelocity { get { return 0.0f; /* ignore wind */; } set { windVelocity = value; } }

		public int ReplayBattleId { get; set; }
		public int ParentBattleId { get; set; }
		public HolePlayRecordInfo PlayRecordInfo { get; set; }

		public int HoleSetCode { get; set; }
		public int CurrentHoleSetIndex { get; set; }
		public int HonorCharacterId { get; set; }
		public int PlayerTotalScore { get; set; }
		public int EnemyTotalScore { get; set; }
		public int TotalPlayPoints { get; set; }
		public int TotalStrokeCount { get; set; }

		/// <summary>
		/// Set only through SetTrialStage; a value above 0 marks an event stage and makes the
		/// confirm and start calls use the event endpoints.
		/// </summary>
		public int TrialEventCode { get; private set; }
		public bool IsTrialEvent { get { return TrialEventCode > 0; } }

		public int TrialStageNumber { get; private set; }
		public CharacterTrialStageLogInfo TrialStageLogInfo { get; set; }

		public NIGHTMARE_STAGE_HOLE_DATA NightmareStageHoleData { get; set; }
		public NightmareStageResultData NightmareStageResultData { get; set; }

		public HOLE_SET_DATA GetHoleSetData() { return MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode); }
		/// <summary>
		/// In nightmare mode this reads NightmareStageHoleData, which SetNightmareStageHole or
		/// ResumeNightmareStageHole has to fill first.
		/// </summary>
		public HOLE_DATA GetHoleData() { return GameMode.IsNightmare ? this.NightmareStageHoleData.GetHoleData() : MasterDataManager.Instance.Get<HoleTable>().Get(MasterHoleCode); }
		public TRIAL_STAGE_DATA GetTrialStage() { return TrialStageTable.GetStageData(this.TrialStageNumber, TrialEventCode); }

		public void SetTrialStage(int eventCode, int stageNumber)
		{
			// Both codes must be stored before GetTrialStage, which looks the stage up by them;
			// the hole, cup and wind then all come from that stage.
			TrialEventCode = eventCode;
			TrialStageNumber = stageNumber;
			var trialStage = this.GetTrialStage();
			MasterHoleCode = trialStage.master_hole_code;
			GreenType = trialStage.GetRandomCupPosition();
			WindAngle = trialStage.GetRandomWindAngle();
			WindVelocity = trialStage.GetRandomWindVelocity();
		}

		public void SetNightmareStageHole(int stageCode, int holeNumber)
		{
			// Rolls a random cup and wind for the hole and saves them with the hole number, so
			// ResumeNightmareStageHole can restore the same conditions later.
			var holeData = NightmareStageHoleTable.GetStageHoleData(stageCode, holeNumber);
			this.NightmareStageHoleData = holeData;
			GreenType = holeData.GetRandomCupPosition();
			WindAngle = holeData.GetRandomWindAngle();
			WindVelocity = holeData.GetRandomWindVelocity();
			NightmareResumeData.SaveStageRecords(this.NightmareStageResultData, holeNumber, GreenType, WindAngle, WindVelocity);
		}

		public void ResumeNightmareStageHole(int stageCode)
		{
			// Restores from the saved records instead of rolling again, so a resumed hole keeps
			// the hole number, cup and wind chosen by SetNightmareStageHole.
			NightmareResumeData.LoadStageRecords(this.NightmareStageResultData);
			var recordData = NightmareResumeData.GetStageRecordData();
			var holeData = NightmareStageHoleTable.GetStageHoleData(stageCode, recordData.holeNumber);
			this.NightmareStageHoleData = holeData;
			GreenType = recordData.greenType;
			WindAngle = (float)recordData.windAngle;
			WindVelocity = (float)recordData.windVelocity;
		}

		public void FinishNightmareHole(HoleRecord holeRecord, string playRecord, Action next)
		{
			// The hole result is stored, and the stage is flagged finished on the last hole,
			// before any exit below, so the closed-event path still keeps both.
			this.SetNightmareHoleResult(holeRecord);
			this.NightmareStageResultData.isStageFinished = this.NightmareStageHoleData.IsLastHole;

			var currentNightmareEvent = NightmareEventTable.CurrentEvent;
			// If the event is gone or hidden, the player is sent to the main menu and next is
			// never called.
			if (currentNightmareEvent == null || currentNightmareEvent.IsVisible == false)
			{
				YesNoDialogPanel.Open(
					TextManager.GetString("NIGHTMARE_EVENT_CLOSED_TITLE"),
					TextManager.GetString("NIGHTMARE_EVENT_CLOSED_MESSAGE"),
					() => SceneSelector.LoadMainMenu());
				return;
			}

			// Only the last hole reports to the server; earlier holes go straight to next. On the
			// last hole, FinishNightmareStage calls next after the server replies.
			if (this.NightmareStageHoleData.IsLastHole == false)
			{
				if (next != null)
					next();
				return;
			}
			this.FinishNightmareStage(playRecord, next);
		}

		public void SetNightmareHoleResult(HoleRecord holeRecord)
		{
			// Replaces the entry with the same hole number; such an entry must already exist,
			// because FindIndex returns -1 otherwise and the list indexer throws.
			var holeIndex = this.NightmareStageResultData.holeRecords.FindIndex(r => r.GetHoleNumber() == holeRecord.GetHoleNumber());
			this.NightmareStageResultData.holeRecords[holeIndex] = holeRecord;
		}

		public void InitWind()
		{
			// Rolls fresh wind from the hole's ranges; the cup position is left as it is.
			var hole = this.GetHoleData();
			WindAngle = hole.GetRandomWindAngle();
			WindVelocity = hole.GetRandomWindVelocity();
		}

		public List<HOLE_DATA> GetHoleList()
		{
			var holes = new List<HOLE_DATA>();
			var holeTable = MasterDataManager.Instance.Get<HoleTable>();
			// A missing hole set yields an empty list, and zero codes inside the set are skipped.
			var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
			if (holeSet != null)
			{
				foreach (var code in holeSet.master_hole_code.FindAll(x => x != 0))
				{
					var hole = holeTable.Get(code);
					holes.Add(hole);
				}
			}
			return holes;
		}

		public SortedList<int, HOLE_DATA> GetCourseHoleList()
		{
			var holeTable = MasterDataManager.Instance.Get<HoleTable>();
			return holeTable.GetHolesInCourse(MasterHoleCode);
		}

		public int GetHoleCount()
		{
			// Realtime battles read the set from RealtimeHoleTable and other modes from
			// HoleSetTable; zero codes are not counted, so a set of 101, 102, 0 gives 2, and a
			// missing set gives 0.
			if (GameMode.IsRealtimeBattle)
			{
				var realtimeHoleSet = MasterDataManager.Instance.Get<RealtimeHoleTable>().Get(HoleSetCode);
				if (realtimeHoleSet == null)
					return 0;
				return realtimeHoleSet.master_hole_codes.FindAll(x => x != 0).Count;
			}
			else
			{
				var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
				if (holeSet == null)
					return 0;
				return holeSet.master_hole_code.FindAll(x => x != 0).Count;
			}
		}

		public int? GetNextHoleCode()
		{
			// The step from CurrentHoleSetIndex is left to the set; the result is null when the
			// set is missing or when the set itself returns null.
			if (GameMode.IsRealtimeBattle)
			{
				var realtimeHoleSet = MasterDataManager.Instance.Get<RealtimeHoleTable>().Get(HoleSetCode);
				if (realtimeHoleSet == null)
					return null;
				return realtimeHoleSet.GetNextHoleCode(CurrentHoleSetIndex);
			}
			else
			{
				var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
				if (holeSet == null)
					return null;
				return holeSet.GetNextHoleCode(CurrentHoleSetIndex);
			}
		}

		public bool IsRealtimeWaiwaiMode()
		{
			if (GameMode.IsRealtimeBattle == false)
				return false;
			// Looks the code up in RealtimeHoleSetTable, a different table from the one
			// GetHoleCount uses; outside a realtime battle, or with no entry, the answer is false.
			var waiwaiRealtimeHoleSet = MasterDataManager.Instance.Get<RealtimeHoleSetTable>().Get(HoleSetCode);
			if (waiwaiRealtimeHoleSet == null)
				return false;
			return waiwaiRealtimeHoleSet.waiwai_mode;
		}

		public static List<CharacterHoleInfo> GetUnlockedHoleInfoList()
		{
			// Filtering with ToList builds a new list, so changes to the result do not touch the
			// shared list; AddUnlockedHoleInfo adds to the shared list directly.
			var list = SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList) as List<CharacterHoleInfo>;
			list = list.Where(hole => !IsRestrictedHole(hole.MasterHoleCode)).ToList();

			return list;
		}

		public static CharacterHoleInfo GetUnlockedHoleInfo(int holeId)
		{
			return GetUnlockedHoleInfoList().FirstOrDefault(hole => hole.MasterHoleCode == holeId);
		}

		public static List<int> GetUnlockedCourseCodes()
		{
			// Each hole's course code is read from master data, and repeats are removed with
			// Distinct.
			return GetUnlockedHoleInfoList().Select(hole => hole.GetHoleData().master_course_code).Distinct().ToList();
		}

		public static List<int> GetUnlockedHoleCodes()
		{
			return GetUnlockedHoleInfoList().Select(hole => hole.MasterHoleCode).Distinct().ToList();
		}

		public static void AddUnlockedHoleInfo(CharacterHoleInfo info)
		{
			// Restricted holes and codes already in the shared list are dropped, so this method
			// never adds a second entry for a code.
			if (IsRestrictedHole(info.MasterHoleCode)) return;

			// Adds to the shared list itself, unlike GetUnlockedHoleInfoList, which returns a
			// filtered copy.
			var list = SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList) as List<CharacterHoleInfo>;
			if (list.Exists(hole => hole.MasterHoleCode == info.MasterHoleCode)) return;
			list.Add(info);
		}

		public static void AddUnlockedHoleIds(List<int> unlockedHoleIds)
		{
			foreach (var masterHoleCode in unlockedHoleIds)
			{
				// Every new entry belongs to the current character and has no stroke or play
				// points record; the window is told about each code even when AddUnlockedHoleInfo
				// skips it.
				var characterId = WebAPIManager.GetInstance().CharacterInfo.Id;
				AddUnlockedHoleInfo(new CharacterHoleInfo(characterId, masterHoleCode, null, null));
				UnlockedHoleNPCWindow.AddUnlockedHoleId(masterHoleCode);
			}
		}

		public static void AddUnlockedHoleIds(List<int?> unlockedHoleIds)
		{
			// Null ids are dropped before handing over to the int overload.
			AddUnlockedHoleIds(unlockedHoleIds.Where(id => id.HasValue).Select(id => id.Value).ToList());
		}

		public static bool IsRestrictedHole(int holeId)
		{
			var master_course_code = MasterDataManager.Instance.Get<HoleTable>().Get(holeId).master_course_code;
			// A hole is restricted when its course code is greater than lastCourseId; with
			// lastCourseId 3, a hole in course 4 is restricted and a hole in course 3 is not.
			return lastCourseId < master_course_code /* より後の国 */;
		}

		public static bool IsHardModeUnlocked()
		{
			var infoList = GetUnlockedHoleInfoList();
			return infoList.Exists(info => info.GetHoleData().IsHard());
		}

		public static bool IsEndOfHole(int holeId)
		{
			// Takes the last normal hole and the last hard hole of course lastCourseId, in the
			// order All returns them; Last throws when no hole matches, so the course needs at
			// least one of each kind.
			var holesInLastCourse = MasterDataManager.Instance.Get<HoleTable>().All().Where(hole => hole.master_course_code == lastCourseId);
			var HOLE_END_NORMAL = holesInLastCourse.Last(hole => hole.IsNormal());
			var HOLE_END_HARD = holesInLastCourse.Last(hole => hole.IsHard());
			return holeId == HOLE_END_NORMAL.code || holeId == HOLE_END_HARD.code;
		}

		public bool IsClear()
		{
			// Par or better clears, so 4 strokes on a par 4 is a clear and 5 is not; a null stroke
			// record is never a clear.
			return this.StrokeRecord != null && this.StrokeRecord.Value <= this.GetHoleData().par;
		}

		public bool IsEnemyDataPresent()
		{
			// A null PlayRecordInfo and a record with Id 0 both count as no enemy data.
			return this.PlayRecordInfo != null && this.PlayRecordInfo.Id != 0;
		}

		public bool IsFirstHole()
		{
			return this.CurrentHoleSetIndex == 0;
		}

		public int GetEnemyScore()
		{
			// The recorded opponent's final shot number minus par, so 5 shots on a par 4 gives 1;
			// without enemy data the score is 0.
			return this.IsEnemyDataPresent() ? this.PlayRecordInfo.ShotRecords.Last().ShotNumber - this.GetHoleData().par : 0;
		}

		public void UpdateHonorCharacterId(List<GolfPlayer> playerList, int playerScore)
		{
			// If the current honor holder is not in the list, nothing changes.
			var honorCharacterRecord = playerList.Find(p => p.CharacterInfo.Id == this.HonorCharacterId);
			if (honorCharacterRecord == null)
				return;

			// Replay players use their recorded score, and every live player uses playerScore.
			// Each player is compared with the starting honor score, which stays fixed through the
			// loop, so a later lower player overwrites an earlier one.
			var honorScore = (honorCharacterRecord.IsReplay) ? honorCharacterRecord.ReplayData.GetScore() : playerScore;
			foreach (var p in playerList)
			{
				var score = (p.IsReplay) ? p.ReplayData.GetScore() : playerScore;
				if (score < honorScore)
					this.HonorCharacterId = p.CharacterInfo.Id;
			}
		}

		public string GetHoleSetDescription()
		{
			var holeSet = MasterDataManager.Instance.Get<HoleSetTable>();
			var set = holeSet.Get(this.HoleSetCode);
			// The set name with newlines turned into spaces, followed by the hole list on a second
			// line.
			string holeListString = set.HoleListText();
			return string.Format("{0}\n{1}", set.set_name.NewLineToSpace(), holeListString);
		}

		public static string GetScoreSpriteName(int strokeCount, int holePar)
		{
			// The one-stroke test runs before the score table, so a hole in one on a par 3 gets
			// the hole-in-one sprite rather than an eagle.
			if (strokeCount == 1)
			{
				return "Score Hole in one";
			}

			string spriteName = string.Empty;
			int score = strokeCount - holePar;
			// TryGetValue sets spriteName to null on a miss, so scores outside -5..3 give null
			// rather than an empty string. For example, 3 strokes on a par 5 gives -2 and Score
			// Eagle, while 9 strokes on a par 4 gives 5 and null.
			scoreSpriteNames.TryGetValue(score, out spriteName);
			return spriteName;
		}

		public void ConfirmHole()
		{
			// Passes this instance's hole data; on success the scene loads with the info the
			// server returns, not with this instance.
			ConfirmHole(GetHoleData());
		}

		public static void ConfirmHole(HOLE_DATA data)
		{
			var api = WebAPIManager.GetInstance();

			Task task = api.WebAPI.Interface.ConfirmHoleAsync(api.CharacterInfo.Id, data.code)
				.OnComplete(t=> {
					if(t.IsCompleted) {
						var characterHoleInfo = t.Result.CharacterHoleInfo;

						// any process
						characterHoleInfo.InitWind();

						// async continue
						SceneSelector.LoadSinglePlayGolfCourse(characterHoleInfo);
					}
				});
			// The callback re-runs the whole confirm with the same hole data.
			api.WebAPI.StartTask(task, () => ConfirmHole(data));
		}

		public void StartHole(Action onFinished)
		{
			StartHole(GetHoleData(), onFinished);
		}

		public static void StartHole(HOLE_DATA data, Action onFinished)
		{
			// The old session key is removed before the request, and a new one is registered only
			// on success.
			SharedObjectManager.Unregister(sharedKeySession);

			var api = WebAPIManager.GetInstance();

			Task task = api.WebAPI.Interface.StartHoleAsync(api.CharacterInfo.Id, data.code)
				.OnComplete(t => {
					if(t.IsCompleted) {

						// any process
						api.CharacterInfo.UseStamina(data.stamina_cost);
						// Stamina is charged locally with the hole's cost, then the new session
						// key is stored and the encounter check runs before onFinished.
						SharedObjectManager.Register(sharedKeySession, t.Result.SessionKey);
						ChallengerEncount.Instance.CheckEncount(ChallengerEncount.EncountCheckType.SingleBattle, null);

						// async continue
						if (onFinished != null) onFinished ();
					}
				});

			api.WebAPI.StartTask(task, () => StartHole(data, onFinished));
		}

		public void DecideReplayBattleHole(Action onFinished)
		{
			var api = WebAPIManager.GetInstance();

			// Uses the selected character id from UserInfo rather than CharacterInfo, and calls
			// onFinished only when the task completed.
			Task task = api.WebAPI.Interface.DecideReplayBattleHoleAsync(api.UserInfo.SelectedCharacterId, this.ReplayBattleId, this.MasterHoleCode)
				.OnComplete(t => {
					if(t.IsCompleted) {
						// async continue
						if (onFinished != null) onFinished ();
					}
				});

			api.WebAPI.StartTask(task, () => DecideReplayBattleHole(onFinished));
		}

		public void StartReplayBattle()
		{
			var api = WebAPIManager.GetInstance();

			Task task = api.WebAPI.Interface.StartReplayBattleHoleAsync(api.UserInfo.SelectedCharacterId, this.ReplayBattleId, this.MasterHoleCode)
				.OnComplete(t=> {
					if(t.IsCompleted) {
						// any process
						if(this.CurrentHoleSetIndex==0)
						{
							// Only the first hole of a set charges the set's stamina cost and
							// clears earlier hole results; later holes in the same set skip both.
							api.CharacterInfo.UseStamina(this.GetHoleSetData().stamina_cost);
							HoleResultInfo.Clear();
						}
						this.PlayRecordInfo = t.Result.HolePlayRecordInfo;
						// Cup and wind come from the recorded play, so the replay runs under the
						// same conditions as the record.
						this.GreenType = this.PlayRecordInfo.CupPosition;
						this.WindAngle = (float)this.PlayRecordInfo.WindDirection;
						this.WindVelocity = (float)this.PlayRecordInfo.WindForce;

						// async continue
						SceneSelector.LoadReplayBattleGolfCourse(this);
					}
				});

			api.WebAPI.StartTask(task, () => StartReplayBattle());
		}

		public void ConfirmTrialStage()
		{
			var api = WebAPIManager.GetInstance();
			if (IsTrialEvent)
			{
				Task task = api.WebAPI.Interface.ConfirmTrialEventStageAsync(api.CharacterInfo.Id, this.TrialEventCode, this.TrialStageNumber)
					.OnComplete(t => {
						if(t.IsCompleted) {
							// async continue
							if(IsEnemyDataPresent())
							{
								// With an opponent record, the instance is registered in
								// SharedObjectManager for the matching scene; otherwise the trial
								// course loads directly. The event and plain branches differ only
								// in the endpoint.
								SharedObjectManager.Register(this);
								SceneSelector.LoadReplayBattleMatching((int)ReplayBattleType.Trial);
							}
							else
							{
								SceneSelector.LoadTrialStageGolfCourse(this);
							}
						}
					});
				api.WebAPI.StartTask(task, () => ConfirmTrialStage());
			}
			else
			{
				Task task = api.WebAPI.Interface.ConfirmTrialStageAsync(api.CharacterInfo.Id, this.TrialStageNumber)
					.OnComplete(t => {
						if(t.IsCompleted) {
							// async continue
							if(IsEnemyDataPresent())
							{
								SharedObjectManager.Register(this);
								SceneSelector.LoadReplayBattleMatching((int)ReplayBattleType.Trial);
							}
							else
							{
								SceneSelector.LoadTrialStageGolfCourse(this);
							}
						}
					});

				api.WebAPI.StartTask(task, () => ConfirmTrialStage());
			}
		}

		public void StartTrialStage(Action onFinished)
		{
			// As in StartHole, the stored session key is cleared before the request.
			SharedObjectManager.Unregister(sharedKeySession);

			var api = WebAPIManager.GetInstance();
			// Stage data is read before the request, so the completion charges that stage's
			// stamina cost.
			var stageData = this.GetTrialStage();
			if (IsTrialEvent)
			{
				Task task = api.WebAPI.Interface.StartTrialEventStageAsync(api.CharacterInfo.Id, this.TrialEventCode, this.TrialStageNumber)
					.OnComplete(t => {
						if(t.IsCompleted) {
							// any process
							api.CharacterInfo.UseStamina(stageData.stamina_cost);
							SharedObjectManager.Register(sharedKeySession, t.Result.SessionKey);

							// async continue
							if (onFinished != null) onFinished ();
						}
					});
				api.WebAPI.StartTask(task, () => StartTrialStage(onFinished));
			}
			else
			{
				Task task = api.WebAPI.Interface.StartTrialStageAsync(api.CharacterInfo.Id, this.TrialStageNumber)
					.OnComplete(t => {
						if(t.IsCompleted) {
							// any process
							api.CharacterInfo.UseStamina(stageData.stamina_cost);
							SharedObjectManager.Register(sharedKeySession, t.Result.SessionKey);

							// async continue
							if (onFinished != null) onFinished ();
						}
					});

				api.WebAPI.StartTask(task, () => StartTrialStage( onFinished ) );
			}
		}

		public void StartNightmareStage(int stageCode, string sessionKey, Action onFinished)
		{
			var api = WebAPIManager.GetInstance();

			// Unlike the other start calls, this one sends a session key, does not clear the
			// stored key first, and charges no stamina; the returned key is registered on success.
			Task task = api.WebAPI.Interface.StartNightmareStageAsync(api.CharacterInfo.Id, stageCode, sessionKey)
				.OnComplete(t => {
					if(t.IsCompleted) {
						// any process
						SharedObjectManager.Register(sharedKeySession, t.Result.SessionKey);

						// async continue
						if (onFinished != null) onFinished ();
					}
				});

			api.WebAPI.StartTask(task, () => StartNightmareStage(stageCode, sessionKey, onFinished));
		}

		public void FinishNightmareStage(string playRecord, Action onFinished)
		{
			var api = WebAPIManager.GetInstance();

			// Reads the key registered at stage start; the totals and per-hole scores come from
			// NightmareStageResultData, which SetNightmareHoleResult fills hole by hole.
			string sessionKey = SharedObjectManager.Get(sharedKeySession) as string;
			int strokeCount = this.NightmareStageResultData.TotalStrokeCount;
			int playPoints = this.NightmareStageResultData.TotalPlayPoints;
			var holeScoreRecords = this.NightmareStageResultData.ExportHoleScoreRecords();

			Task task = api.WebAPI.Interface.FinishNightmareStageAsync(api.CharacterInfo.Id, sessionKey, strokeCount, playPoints, holeScoreRecords, playRecord)
				.OnComplete(t => {
					if(t.IsCompleted) {
					var userInfo = t.Result.UserInfo;
					// Replaces the cached user info with the server's copy.
					WebAPIManager.GetInstance().UserInfo = userInfo;

					this.NightmareStageResultData.rewardStrokeCount = strokeCount;
					// The best stroke count is kept only when the server reports a positive value,
					// and a missing initial reward becomes the default value.
					if (t.Result.BestStrokeCount != null && t.Result.BestStrokeCount > 0)
						this.NightmareStageResultData.bestStrokeCount = t.Result.BestStrokeCount;
					this.NightmareStageResultData.initialReward = t.Result.InitialReward.GetValueOrDefault();

                        // async continue
                        if (onFinished != null) onFinished ();
					}
				});

			api.WebAPI.StartTask(task, () => FinishNightmareStage( playRecord, onFinished));
		}

		#region Seeds From Character HoleInfo
		public int CharacterId { get; set; }
		public int MasterHoleCode { get; set; }
		public int? StrokeRecord { get; set; }
		public int? PlayPointsRecord { get; set; }
		#endregion

		#region Json Parser

		#region To Json

		public override string ToString()
		{
			// Hand-built JSON with the same four keys that Create reads, writing null for missing
			// records, so Parse(ToString()) gives back the same field values.
			string[] jsonElements = new string[] {
				"\"characterId\":" + this.CharacterId.ToString(),	
				"\"masterHoleCode\":" + this.MasterHoleCode.ToString(),	
				"\"strokeRecord\":" + (this.StrokeRecord.HasValue ? this.StrokeRecord.ToString() : "null"),	
				"\"playPointsRecord\":" + (this.PlayPointsRecord.HasValue ? this.PlayPointsRecord.ToString() : "null"),	
			};

			return "{" + String.Join(",", jsonElements) + "}";
		}

		#endregion

		#region From JsonData

		public static CharacterHoleInfo Create(JsonData jsonData)
		{
			// A null input gives null.
			if (jsonData == null) return null;
			var instance = new CharacterHoleInfo();
			JsonData uncheckedAccesser_;
			// A missing characterId or masterHoleCode leaves that field at 0, while a missing
			// nullable record is set to null.
			if (jsonData.TryGetValue("characterId", out uncheckedAccesser_))
                {
                    instance.CharacterId = (int)uncheckedAccesser_;
                }
			if (jsonData.TryGetValue("masterHoleCode", out uncheckedAccesser_))
                {
                    instance.MasterHoleCode = (int)uncheckedAccesser_;
                }
			if (jsonData.TryGetValue("strokeRecord", out uncheckedAccesser_))
					{
						instance.StrokeRecord = (int?)uncheckedAccesser_; 
					}
					else
					{
						instance.StrokeRecord = null;
					}

			if (jsonData.TryGetValue("playPointsRecord", out uncheckedAccesser_))
					{
						instance.PlayPointsRecord = (int?)uncheckedAccesser_; 
					}
					else
					{
						instance.PlayPointsRecord = null;
					}

			return instance;
		}

		public static List<CharacterHoleInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) return null;
			var list_ = new List<CharacterHoleInfo>();
			// Each element is parsed with Create, keeping the input order.
			for (int i_ = 0; i_ < jsonData.Count; ++i_)
			{
				list_.Add(CharacterHoleInfo.Create(jsonData[i_]));
			}
			return list_;
		}

		#endregion

		#region From JSON String

		public static CharacterHoleInfo Parse(string json)
		{
			return Create(JsonMapper.ToObject(json));
		}

		public static List<CharacterHoleInfo> ParseList(string json)
		{
			return CreateList(JsonMapper.ToObject(json));
		}

		#endregion

		#endregion
	}
}
