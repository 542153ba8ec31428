/*
 * Works out which game achievements a player has newly earned, records them on the server and in
 * local preferences, and reports them to Unity's Social API. Callers pass an event such as a
 * level, a win count, a medal count, a course id, a hole id, a score name or a behaviour key. Each
 * unlock method first reads the local "Done" flag through checkAchievementStatus and, for every
 * achievement not yet flagged, calls unlockAchievement with the key and its id from
 * achievementDictionary. unlockAchievement sends the insert request and, only after the server
 * answers with status "1", tags the key locally and reports full progress.
 * initializeFinishedAchievements seeds the same local flags from a comma-separated list, so it
 * must run before the unlock methods if earlier achievements are to be skipped.
 */
using UnityEngine;
using IxreLix.Network;
using Solleren.IteratorTasks;
using IxreLix.UI;
using IxreLix;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps no per-player state of its own beyond the key-to-id table. The finished flags live in
/// PlayerPrefsManager, so every instance of this component reads and writes the same flags.
/// </summary>
public class AchievementDictionary : MonoBehaviour {

	private static Dictionary<string, int> clubDefaultMap;
	private static Dictionary<string, int> clubSwingMap;
	private static Dictionary<string, int> clubBatMap;
	private static Dictionary<string, int> clubBodyMap;
	
	/// <summary>
	/// Maps each local achievement key to the identifier sent to the server and to
	/// Social.ReportProgress. The keys here must match the case labels in tagFinishedAchievement
	/// and checkAchievementStatus exactly, because those switches compare strings ordinally. A key
	/// present here but missing there would be requested on every trigger, since its local flag
	/// could never become "Done".
	/// </summary>
	public Dictionary<string,string> achievementDictionary = new Dictionary<string,string>() 
	{ 
		{"FinishTutorial","ACHIEVEMENT_ID_FINISH_TUTORIAL"}, 
		{"ScoreBirdie","ACHIEVEMENT_ID_SCORE_BIRDIE"},
		{"ScoreEagle","ACHIEVEMENT_ID_SCORE_EAGLE"},
		{"ScoreAlbatross","ACHIEVEMENT_ID_SCORE_ALBATROSS"},
		{"ScoreHoleInOne","ACHIEVEMENT_ID_SCORE_HOLE_IN_ONE"},
		{"ScoreCondor","ACHIEVEMENT_ID_SCORE_CONDOR"},
		{"UnlockDolphineMarine","ACHIEVEMENT_ID_UNLOCK_DOLPHINE_MARINE"},
		{"UnlockSnowWindMountain","ACHIEVEMENT_ID_UNLOCK_SNOW_WIND_MOUNTAIN"},
		{"UnlockSkyRuin","ACHIEVEMENT_ID_UNLOCK_SKY_RUIN"},
		{"ScarletCanyon","ACHIEVEMENT_ID_SCARLET_CANYON"},
		{"UnlockSugarEden","ACHIEVEMENT_ID_UNLOCK_SUGAR_EDEN"},
		{"MiyabitsuIsland","ACHIEVEMENT_ID_MIYABITSU_ISLAND"},
		{"UnlockDesert","ACHIEVEMENT_ID_UNLOCK_DESERT"},
		{"UnlockLakeForest","ACHIEVEMENT_ID_UNLOCK_LAKE_FOREST"},
		{"DolphinMarineResortHardMode","ACHIEVEMENT_ID_DOLPHIN_MARINE_RESORT_HARD_MODE"},
		{"SnowWindMountainHardMode","ACHIEVEMENT_ID_SNOW_WIND_MOUNTAIN_HARD_MODE"},
		{"SweetSugarEdenHardMode","ACHIEVEMENT_ID_SWEET_SUGAR_EDEN_HARD_MODE"},
		{"ScarletCanyonHardMode","ACHIEVEMENT_ID_SCARLET_CANYON_HARD_MODE"},
		{"SkyRuinHardMode","ACHIEVEMENT_ID_SKY_RUIN_HARD_MODE"},
		{"MiyabitsuIslandHardMode","ACHIEVEMENT_ID_MIYABITSU_ISLAND_HARD_MODE"},
		{"DesertHardMode","ACHIEVEMENT_ID_DESERT_HARD_MODE"},
		{"LakeForestHardMode","ACHIEVEMENT_ID_LAKE_FOREST_HARD_MODE"},
		{"JoinAGuild","ACHIEVEMENT_ID_JOIN_A_GUILD"},
		{"ReachLevel5","ACHIEVEMENT_ID_REACH_LEVEL_5"},
		{"ReachLevel10","ACHIEVEMENT_ID_REACH_LEVEL_10"},
		{"ReachLevel20","ACHIEVEMENT_ID_REACH_LEVEL_20"},
		{"ReachLevel30","ACHIEVEMENT_ID_REACH_LEVEL_30"},
		{"ReachLevel40","ACHIEVEMENT_ID_REACH_LEVEL_40"},
		{"ReachLevel50","ACHIEVEMENT_ID_REACH_LEVEL_50"},
		{"WinMultiPlayerMatch","ACHIEVEMENT_ID_WIN_MULTI_PLAYER_MATCH"},
		{"Win10MultiPlayerMatch","ACHIEVEMENT_ID_WIN_10_MULTI_PLAYER_MATCH"},
		{"Win15MultiPlayerMatch","ACHIEVEMENT_ID_WIN_15_MULTI_PLAYER_MATCH"},
		{"Win25MultiPlayerMatch","ACHIEVEMENT_ID_WIN_25_MULTI_PLAYER_MATCH"},
		{"Win50MultiPlayerMatch","ACHIEVEMENT_ID_WIN_50_MULTI_PLAYER_MATCH"},
		{"Win100MultiPlayerMatch","ACHIEVEMENT_ID_WIN_100_MULTI_PLAYER_MATCH"},
		{"UseTheLotto","ACHIEVEMENT_ID_USE_THE_LOTTO"},
		{"UseFusion","ACHIEVEMENT_ID_USE_FUSION"},
		{"ChangeEquippedOutfits","ACHIEVEMENT_ID_CHANGE_EQUIPPED_OUTFITS"},
		{"MedalCount5","ACHIEVEMENT_ID_MEDAL_COUNT_5"},
		{"MedalCount20","ACHIEVEMENT_ID_MEDAL_COUNT_20"},
		{"MedalCount35","ACHIEVEMENT_ID_MEDAL_COUNT_35"},
		{"MedalCount50","ACHIEVEMENT_ID_MEDAL_COUNT_50"}
	};

	//--------------------------GET A ACHIEVEMENT ID---------------------------//

	public string getAchievementId(string achievementKey)
	{
		// Walks the table in order and compares keys with ==, an ordinal, case-sensitive match, so
		// "reachlevel5" does not find "ReachLevel5". A null key never matches. If nothing matches,
		// the loop ends and the method returns the literal "Failed", which unlockAchievement
		// treats as the signal to send nothing.
		foreach (KeyValuePair<string, string> entry in achievementDictionary)
		{
			string gameAchievementIdKey = entry.Key;
			string achievementIdValue = entry.Value;

			// The first match returns at once; keys in a Dictionary are unique, so there is never
			// a second candidate.
			if (achievementKey == entry.Key)
			{
				return entry.Value;
			}
		}

		//if reach here = something bad has happen

		return "Failed";
		
	}


	//--------------------------Unlocking achievement based on achievement key and achievement id--------------------------------
	public void unlockAchievement(string achievementKey, string achievementId)
	{
		// Takes the shared WebAPIManager instance and reads the current user and character from it
		// at call time. Both must already be set, because their Id values are sent with the
		// request.
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		WebAPI webAPI = webAPIManager.WebAPI;
		APIInterface apiInterface = webAPI.Interface;
		IxreLix.Network.CharacterInfo characterInfo = webAPIManager.CharacterInfo;
		UserInfo userInfo = webAPIManager.UserInfo;

		// The "Failed" result from getAchievementId stops here, so an unknown key produces no
		// request, no local flag and no platform report.
		if (achievementId != "Failed")
		{
			//update achievements - make sure not take back taken achievements
			Task task = apiInterface.InsertAchievementAsync(userInfo.Id, characterInfo.Id, achievementKey, achievementId)
			.OnComplete(_ =>
				{
					// The local flag and the platform report happen only when the task finished
					// and the server status string is exactly "1". Any other status, or a task
					// that did not complete, leaves the flag unset, so the next trigger for that
					// achievement sends the request again.
					if (_.IsCompleted == true && _.Result.Status == "1")
					{
	            		//make sure not take back taken achievements
	            		tagFinishedAchievement(achievementKey);
						
						// A progress of 100.0 in Unity's Social API marks the achievement as fully
						// earned on the active platform. The callback ignores the success flag, so
						// a failed report is not retried, while the local flag set just above
						// stays in place.
						Social.ReportProgress(achievementId, 100.0f, (bool success) => {
	             		});
					}
				});
			// The task built above does nothing until it is handed to StartTask. Its callback runs
			// later, so this method returns before the server answers and callers cannot rely on
			// the flag being set when it returns.
			webAPI.StartTask(task);
		}

	}

	//--------------------------Unlocking achievement based on achievement key and achievement id--------------------------------
	public void unlockLevelAchievement(int userLevel)
	{
		
		// Reads all six flags before any request is sent. Because unlockAchievement sets flags
		// only in its asynchronous callback, these values show what was recorded before this call,
		// never the result of the requests this call is about to make.
		bool isFifty = checkAchievementStatus("ReachLevel50");
    	bool isForty = checkAchievementStatus("ReachLevel40");
    	bool isThirty = checkAchievementStatus("ReachLevel30");
    	bool isTwenty = checkAchievementStatus("ReachLevel20");
    	bool isTen = checkAchievementStatus("ReachLevel10");
    	bool isFive = checkAchievementStatus("ReachLevel5");

		//Current user level >= 50
		if (userLevel >= 50)
		{
			// Each level band requests its own tier and every lower tier not yet flagged, highest
			// first, so a player who skips past several thresholds still receives all of them.
			// Example: userLevel 37 fails the first two tests, enters the 30 to 39 band and
			// requests ReachLevel30, 20, 10 and 5 for whichever are not already Done.
			if (!isFifty)
			{
				unlockAchievement("ReachLevel50",getAchievementId("ReachLevel50"));
			}

			if (!isForty)
			{
				unlockAchievement("ReachLevel40",getAchievementId("ReachLevel40"));
			}

			if (!isThirty)
			{
				unlockAchievement("ReachLevel30",getAchievementId("ReachLevel30"));
			}

			if (!isTwenty)
			{
				unlockAchievement("ReachLevel20",getAchievementId("ReachLevel20"));
			}

			if (!isTen)
			{
				unlockAchievement("ReachLevel10",getAchievementId("ReachLevel10"));
			}

			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}
		else if (userLevel >= 40 && userLevel < 50)
		{	
			// Same cascade as the band above without the level 50 tier. The upper bound of 50 is
			// already guaranteed by the failed first test but keeps each band readable on its own.
			if (!isForty)
			{
				unlockAchievement("ReachLevel40",getAchievementId("ReachLevel40"));
			}

			if (!isThirty)
			{
				unlockAchievement("ReachLevel30",getAchievementId("ReachLevel30"));
			}

			if (!isTwenty)
			{
				unlockAchievement("ReachLevel20",getAchievementId("ReachLevel20"));
			}

			if (!isTen)
			{
				unlockAchievement("ReachLevel10",getAchievementId("ReachLevel10"));
			}

			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}
		else if (userLevel >=30 && userLevel < 40)
		{
			// Levels 30 to 39 request four tiers. Example: userLevel 30 with ReachLevel5 already
			// Done sends only the 30, 20 and 10 requests.
			if (!isThirty)
			{
				unlockAchievement("ReachLevel30",getAchievementId("ReachLevel30"));
			}

			if (!isTwenty)
			{
				unlockAchievement("ReachLevel20",getAchievementId("ReachLevel20"));
			}

			if (!isTen)
			{
				unlockAchievement("ReachLevel10",getAchievementId("ReachLevel10"));
			}

			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}
		else if (userLevel >=20 && userLevel < 30)
		{
			// Levels 20 to 29 request the 20, 10 and 5 tiers.
			if (!isTwenty)
			{
				unlockAchievement("ReachLevel20",getAchievementId("ReachLevel20"));
			}

			if (!isTen)
			{
				unlockAchievement("ReachLevel10",getAchievementId("ReachLevel10"));
			}

			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}

		else if (userLevel >= 10 && userLevel < 20)
		{
			// Levels 10 to 19 request only the 10 and 5 tiers.
			if (!isTen)
			{
				unlockAchievement("ReachLevel10",getAchievementId("ReachLevel10"));	
			} 

			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}

		else if (userLevel >= 5 && userLevel < 10)
		{
			// Levels 5 to 9 request only the first tier. Levels below 5, including zero and
			// negative values, match no band and send nothing.
			if (!isFive)
			{
				 unlockAchievement("ReachLevel5",getAchievementId("ReachLevel5"));
			}
		}

	}

	//--------------------------Unlocking ShotScore based on achievement key and achievement id--------------------------------
	public void unlockShotScoreAchievement(string Score)
	{
		// Accepts the names "Birdie", "Eagle", "Albatross" and "Condor", which
		// checkPlayerGameScore returns for -1 to -4, plus "HoleInOne", which that method does not
		// return. Any other string, such as "Par" or "Bogey", reaches the default and does
		// nothing. Each case checks only its own flag; there is no cascade between score tiers.
		switch (Score) 
		{
			case "Birdie":
				// Each case reads the flag first, so an achievement already tagged locally sends
				// no request.
				bool bird = checkAchievementStatus("ScoreBirdie");
     				if (!bird)
     				{
     					unlockAchievement("ScoreBirdie",getAchievementId("ScoreBirdie"));
     				}
				break;
			
			case "Eagle":
				// bird was declared in the first section; all sections of a C# switch share one
				// scope, so later cases reassign it rather than declare a new one.
				bird = checkAchievementStatus("ScoreEagle");
	 				if (!bird)
	 				{
	 					unlockAchievement("ScoreEagle",getAchievementId("ScoreEagle"));
	 				}
				break;

			case "Albatross":
				bird = checkAchievementStatus("ScoreAlbatross");
     				if (!bird)
     				{
     					unlockAchievement("ScoreAlbatross",getAchievementId("ScoreAlbatross"));
     				}
				break;
			case "Condor":
				bird = checkAchievementStatus("ScoreCondor");
     				if (!bird)
     				{
     					unlockAchievement("ScoreCondor",getAchievementId("ScoreCondor"));
     				}
				break;

			case "HoleInOne":
				bird = checkAchievementStatus("ScoreHoleInOne");
     				if (!bird)
     				{
     					unlockAchievement("ScoreHoleInOne",getAchievementId("ScoreHoleInOne"));
     				}
				break;

			default:
				break;
		}
	}

	//--------------------------Unlocking Player Win Achievement based on achievement key and achievement id--------------------------------
	public void unlockPlayerWinAchievement(int PlayerWinCount)
	{

		// Uses the same read-first, cascade-down pattern as unlockLevelAchievement, with
		// thresholds 1, 10, 15, 25, 50 and 100.
		bool WinOne = checkAchievementStatus("WinMultiPlayerMatch");
    	bool WinTen = checkAchievementStatus("Win10MultiPlayerMatch");
    	bool Win15 = checkAchievementStatus("Win15MultiPlayerMatch");
    	bool Win25 = checkAchievementStatus("Win25MultiPlayerMatch");
    	bool Win50 = checkAchievementStatus("Win50MultiPlayerMatch");
    	bool Win100 = checkAchievementStatus("Win100MultiPlayerMatch");

		//Current Win count >= 100
		if (PlayerWinCount >= 100)
		{
			// Within a band the requests go from highest tier down. Example: PlayerWinCount 27
			// fails the first two tests, enters the 25 to 49 band and requests Win25, Win15, Win10
			// and WinMultiPlayerMatch for whichever are not already Done.
			if (!Win100)
			{
				unlockAchievement("Win100MultiPlayerMatch",getAchievementId("Win100MultiPlayerMatch"));
			}

			if (!Win50)
			{
				unlockAchievement("Win50MultiPlayerMatch",getAchievementId("Win50MultiPlayerMatch"));
			}

			if (!Win25)
			{
				unlockAchievement("Win25MultiPlayerMatch",getAchievementId("Win25MultiPlayerMatch"));
			}

			if (!Win15)
			{
				unlockAchievement("Win15MultiPlayerMatch",getAchievementId("Win15MultiPlayerMatch"));
			}

			if (!WinTen)
			{
				unlockAchievement("Win10MultiPlayerMatch",getAchievementId("Win10MultiPlayerMatch"));
			}
			
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
			
		}
		else if (PlayerWinCount >= 50 && PlayerWinCount < 100)
		{	
			// Counts from 50 to 99 request every tier except the 100-win one.
			if (!Win50)
			{
				unlockAchievement("Win50MultiPlayerMatch",getAchievementId("Win50MultiPlayerMatch"));
			}

			if (!Win25)
			{
				unlockAchievement("Win25MultiPlayerMatch",getAchievementId("Win25MultiPlayerMatch"));
			}

			if (!Win15)
			{
				unlockAchievement("Win15MultiPlayerMatch",getAchievementId("Win15MultiPlayerMatch"));
			}

			if (!WinTen)
			{
				unlockAchievement("Win10MultiPlayerMatch",getAchievementId("Win10MultiPlayerMatch"));
			}
			
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
		}
		else if (PlayerWinCount >= 25 && PlayerWinCount < 50)
		{
			if (!Win25)
			{
				unlockAchievement("Win25MultiPlayerMatch",getAchievementId("Win25MultiPlayerMatch"));
			}

			if (!Win15)
			{
				unlockAchievement("Win15MultiPlayerMatch",getAchievementId("Win15MultiPlayerMatch"));
			}

			if (!WinTen)
			{
				unlockAchievement("Win10MultiPlayerMatch",getAchievementId("Win10MultiPlayerMatch"));
			}
			
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
		}
		else if (PlayerWinCount >= 15 && PlayerWinCount < 25)
		{
			// Counts from 15 to 24 request the 15, 10 and first-win tiers.
			if (!Win15)
			{
				unlockAchievement("Win15MultiPlayerMatch",getAchievementId("Win15MultiPlayerMatch"));
			}

			if (!WinTen)
			{
				unlockAchievement("Win10MultiPlayerMatch",getAchievementId("Win10MultiPlayerMatch"));
			}
			
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
		}

		else if (PlayerWinCount >= 10 && PlayerWinCount < 15)
		{
			// Counts from 10 to 14 request the 10-win and first-win tiers only.
			if (!WinTen)
			{
				unlockAchievement("Win10MultiPlayerMatch",getAchievementId("Win10MultiPlayerMatch"));
			}
			
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
		}

		else if (PlayerWinCount >= 1 && PlayerWinCount < 10)
		{
			// Counts from 1 to 9 request only the first win. A count of zero or below matches no
			// band, so no request is sent.
			if (!WinOne)
			{
				 unlockAchievement("WinMultiPlayerMatch",getAchievementId("WinMultiPlayerMatch"));
			}
		}
	}

	//--------------------------Unlocking Player Course Achievement--------------------------------
	public void unlockPlayerCourseAchievement(int CourseID)
	{
		// Course ids 2 to 9 each map to exactly one unlock key; id 1 and every other value reach
		// the default and do nothing. The mapping does not follow the dictionary order: 4 is
		// UnlockSkyRuin, 5 is UnlockSugarEden and 6 is ScarletCanyon, so check this switch when
		// adding a course.
		switch (CourseID) 
		{
			case 2:
				// isUnlock is declared in this first section and reused by the later cases through
				// the shared switch scope.
				bool isUnlock = checkAchievementStatus("UnlockDolphineMarine");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockDolphineMarine",getAchievementId("UnlockDolphineMarine"));
     				}
				break;
			
			case 3:
				isUnlock = checkAchievementStatus("UnlockSnowWindMountain");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockSnowWindMountain",getAchievementId("UnlockSnowWindMountain"));
     				}
				break;

			case 4:
				isUnlock = checkAchievementStatus("UnlockSkyRuin");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockSkyRuin",getAchievementId("UnlockSkyRuin"));
     				}
				break;
			
			case 5:
				isUnlock = checkAchievementStatus("UnlockSugarEden");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockSugarEden",getAchievementId("UnlockSugarEden"));
     				}
				break;

			case 6:
				isUnlock = checkAchievementStatus("ScarletCanyon");
     				if (!isUnlock)
     				{
     					unlockAchievement("ScarletCanyon",getAchievementId("ScarletCanyon"));
     				}
				break;

			case 7:
				isUnlock = checkAchievementStatus("MiyabitsuIsland");
     				if (!isUnlock)
     				{
     					unlockAchievement("MiyabitsuIsland",getAchievementId("MiyabitsuIsland"));
     				}
				break;

			case 8:
				isUnlock = checkAchievementStatus("UnlockDesert");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockDesert",getAchievementId("UnlockDesert"));
     				}
				break;

			case 9:
				isUnlock = checkAchievementStatus("UnlockLakeForest");
     				if (!isUnlock)
     				{
     					unlockAchievement("UnlockLakeForest",getAchievementId("UnlockLakeForest"));
     				}
				break;

			default:
				break;
		}
	}

	//--------------------------Unlocking MedalCount based on achievement key and achievement id--------------------------------
	public void unlockPlayerMedalAchievement(int MedalCount)
	{

		// Four tiers at 5, 20, 35 and 50 medals, with the same cascade as the level and win
		// methods.
		bool count5 = checkAchievementStatus("MedalCount5");
    	bool count20 = checkAchievementStatus("MedalCount20");
    	bool count35 = checkAchievementStatus("MedalCount35");
    	bool count50 = checkAchievementStatus("MedalCount50");
    	

		//Current user medal >= 50
		if (MedalCount >= 50)
		{
			// Example: MedalCount 50 or more requests all four tiers not yet Done, highest first.
			if (!count50)
			{
				unlockAchievement("MedalCount50",getAchievementId("MedalCount50"));
			}
			if (!count35)
			{
				unlockAchievement("MedalCount35",getAchievementId("MedalCount35"));
			}
			if (!count20)
			{
				unlockAchievement("MedalCount20",getAchievementId("MedalCount20"));
			}

			if (!count5)
			{
				 unlockAchievement("MedalCount5",getAchievementId("MedalCount5"));
			}
			
		}
		else if (MedalCount >= 35 && MedalCount < 50)
		{	
			// Counts from 35 to 49 request the 35, 20 and 5 tiers.
			if (!count35)
			{
				unlockAchievement("MedalCount35",getAchievementId("MedalCount35"));
			}
			if (!count20)
			{
				unlockAchievement("MedalCount20",getAchievementId("MedalCount20"));
			}

			if (!count5)
			{
				 unlockAchievement("MedalCount5",getAchievementId("MedalCount5"));
			}
		}
		else if (MedalCount >=20 && MedalCount < 35)
		{
			// Example: MedalCount 34 enters this band and requests only MedalCount20 and
			// MedalCount5.
			if (!count20)
			{
				unlockAchievement("MedalCount20",getAchievementId("MedalCount20"));
			}

			if (!count5)
			{
				 unlockAchievement("MedalCount5",getAchievementId("MedalCount5"));
			}
		}

		else if (MedalCount >= 5 && MedalCount < 20)
		{

			// Counts from 5 to 19 request only the first tier. Counts below 5 reach no band and
			// send nothing.
			if (!count5)
			{
				 unlockAchievement("MedalCount5",getAchievementId("MedalCount5"));
			}
		}
		
	}

	//--------------------------Unlocking Player Hole Achievement--------------------------------
	public void unlockPlayerHoleAchievement(int HoleID)
	{
		// Only these eight hole ids trigger the hard-mode achievements, each bound to one key. Ids
		// are matched exactly; every other id reaches the default and does nothing, so a caller
		// passing a different id for the same hole gets no achievement.
		switch (HoleID) 
		{
			case 1010:
				// As in the other switches, isUnlock is declared here and reassigned by the
				// following sections.
				bool isUnlock = checkAchievementStatus("DolphinMarineResortHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("DolphinMarineResortHardMode",getAchievementId("DolphinMarineResortHardMode"));
     				}
				break;
			
			case 1019:
				isUnlock = checkAchievementStatus("SnowWindMountainHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("SnowWindMountainHardMode",getAchievementId("SnowWindMountainHardMode"));
     				}
				break;

			// This id maps to SkyRuinHardMode and the next one to SweetSugarEdenHardMode, the same
			// relative order as course ids 4 and 5 in unlockPlayerCourseAchievement.
			case 1028:
				isUnlock = checkAchievementStatus("SkyRuinHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("SkyRuinHardMode",getAchievementId("SkyRuinHardMode"));
     				}
				break;
			
			case 1037:
				isUnlock = checkAchievementStatus("SweetSugarEdenHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("SweetSugarEdenHardMode",getAchievementId("SweetSugarEdenHardMode"));
     				}
				break;

			case 1046:
				isUnlock = checkAchievementStatus("ScarletCanyonHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("ScarletCanyonHardMode",getAchievementId("ScarletCanyonHardMode"));
     				}
				break;

			case 1055:
				isUnlock = checkAchievementStatus("MiyabitsuIslandHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("MiyabitsuIslandHardMode",getAchievementId("MiyabitsuIslandHardMode"));
     				}
				break;

			case 1064:
				isUnlock = checkAchievementStatus("DesertHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("DesertHardMode",getAchievementId("DesertHardMode"));
     				}
				break;

			case 1073:
				isUnlock = checkAchievementStatus("LakeForestHardMode");
     				if (!isUnlock)
     				{
     					unlockAchievement("LakeForestHardMode",getAchievementId("LakeForestHardMode"));
     				}
				break;

			default:
				break;
		}
	}


	//--------------------------Setup user's tagged achievement--------------------------------
    public void initializeFinishedAchievements(string userFinishedTutorial)
    {
        // Splits on commas without trimming, so keys must not have spaces around them:
        // "ScoreBirdie, ScoreEagle" yields " ScoreEagle", which matches no case in
        // tagFinishedAchievement and is skipped silently. An empty string yields one empty
        // element, also skipped. A null argument throws before the loop starts.
        List<string> finishedAchievements = userFinishedTutorial.Split(',').ToList();

        foreach (string aKey in finishedAchievements)
        {
        	Debug.Log("Tagging achievement " + aKey);
        	// Only sets the local flag; nothing is sent to the server or the platform, so
        	// restoring a list causes no new requests. Duplicates in the list just set the same
        	// flag again.
        	tagFinishedAchievement(aKey);

        }
 	}
    
	//--------------------------unlocking achievements based on behavior--------------------------------

    public void defaultAchievements(string achievementType)
    {

        // Handles the five one-off behaviour achievements, each requested only while its local
        // flag is not "Done". Any other string, including the tiered keys, reaches the default and
        // is ignored.
        switch (achievementType)
        {
            case "JoinAGuild":

                 // The first case declares isAchiev; the later cases reuse it through the shared
                 // switch scope.
                 bool isAchiev = checkAchievementStatus("JoinAGuild");
                    if (!isAchiev)
                    {
                        unlockAchievement("JoinAGuild",getAchievementId("JoinAGuild"));
                    }
                break;

            case "UseTheLotto":

                 isAchiev = checkAchievementStatus("UseTheLotto");
                    if (!isAchiev)
                    {
                        unlockAchievement("UseTheLotto",getAchievementId("UseTheLotto"));
                    }
                break;

            case "ChangeEquippedOutfits":

                 isAchiev = checkAchievementStatus("ChangeEquippedOutfits");
                    if (!isAchiev)
                    {
                        unlockAchievement("ChangeEquippedOutfits",getAchievementId("ChangeEquippedOutfits"));
                    }
                break;

            case "UseFusion":

                 isAchiev = checkAchievementStatus("UseFusion");
                    if (!isAchiev)
                    {
                        unlockAchievement("UseFusion",getAchievementId("UseFusion"));
                    }
                break;

            // Tutorial completion goes through the same path as the other behaviours: flag check,
            // then a server request, with the local tag set only after the server confirms.
            case "FinishTutorial":

                 isAchiev = checkAchievementStatus("FinishTutorial");
                    if (!isAchiev)
                    {
                        unlockAchievement("FinishTutorial",getAchievementId("FinishTutorial"));
                    }
                break;

            default:
                break;
        }
    }


    //--------------------------Tagging finished achievements--------------------------------

    public void tagFinishedAchievement(string googleAchievementKey)
    {
    	// Stores "Done" in the PlayerPrefsManager slot for the key. checkAchievementStatus
    	// compares against exactly this value, so both switches must list the same keys and the
    	// same slots.
    	Debug.Log("Case: "+googleAchievementKey + "has been called");
        // There is no default section, so an unknown key is logged above and then ignored without
        // error.
        switch (googleAchievementKey)
        {
        	case "FinishTutorial":
        		// Setting the same key again simply rewrites "Done", so a repeated server
        		// confirmation or a duplicate in the restore list has no further effect.
        		PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.FinishTutorial, "Done");
        		break;

        	case "ScoreBirdie":
        		PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScoreBirdie, "Done");
        		break;

            case "ScoreEagle":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScoreEagle, "Done");
            	break;

            case "ScoreAlbatross":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScoreAlbatross, "Done");
            	break;

            case "ScoreHoleInOne":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScoreHoleInOne, "Done");
            	break;

            case "ScoreCondor":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScoreCondor, "Done");
            	break;

            case "UnlockDolphineMarine":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockDolphineMarine, "Done");
            	break;

            case "UnlockSnowWindMountain":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockSnowWindMountain, "Done");
            	break;

            case "UnlockSkyRuin":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockSkyRuin, "Done");
            	break;

            case "UnlockSugarEden":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockSugarEden, "Done");
            	break;
            case "JoinAGuild":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.JoinAGuild, "Done");
            	break;
            // The level, win and medal tiers each have their own slot, which lets the cascades in
            // the unlock methods skip the tiers already earned while still requesting the lower
            // ones that are missing.
            case "ReachLevel5":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel5, "Done");
            	break;
            case "ReachLevel10":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel10, "Done");
            	break;
            case "ReachLevel20":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel20, "Done");
            	break;
            case "ReachLevel30":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel30, "Done");
            	break;
            case "ReachLevel40":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel40, "Done");
            	break;
            case "ReachLevel50":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ReachLevel50, "Done");
            	break;

            case "WinMultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.WinMultiPlayerMatch, "Done");
            	break;
            case "Win10MultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.Win10MultiPlayerMatch, "Done");
            	break;
            case "Win15MultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.Win15MultiPlayerMatch, "Done");
            	break;
            case "Win25MultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.Win25MultiPlayerMatch, "Done");
            	break;
            case "Win50MultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.Win50MultiPlayerMatch, "Done");
            	break;
            case "Win100MultiPlayerMatch":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.Win100MultiPlayerMatch, "Done");
            	break;

            case "UseTheLotto":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UseTheLotto, "Done");
            	break;
            
            case "MiyabitsuIsland":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MiyabitsuIsland, "Done");
            	break;

            // The hard-mode keys are tagged in their own slots, separate from the matching course
            // unlock keys, so unlocking a course does not mark its hard-mode achievement as
            // finished.
            case "DolphinMarineResortHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.DolphinMarineResortHardMode, "Done");
            	break;

            case "SnowWindMountainHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.SnowWindMountainHardMode, "Done");
            	break;

            case "SweetSugarEdenHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.SweetSugarEdenHardMode, "Done");
            	break;

            case "ScarletCanyon":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScarletCanyon, "Done");
            	break;

            case "ScarletCanyonHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ScarletCanyonHardMode, "Done");
            	break;

            case "MiyabitsuIslandHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MiyabitsuIslandHardMode, "Done");
            	break;

            case "UseFusion":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UseFusion, "Done");
            	break;
            case "ChangeEquippedOutfits":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.ChangeEquippedOutfits, "Done");
            	break;
            case "MedalCount5":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MedalCount5, "Done");
            	break;
            case "MedalCount20":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MedalCount20, "Done");
            	break;
            case "MedalCount35":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MedalCount35, "Done");
            	break;
            case "MedalCount50":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MedalCount50, "Done");
            	break;

            case "UnlockDesert":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockDesert, "Done");
            	break;
            case "DesertHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.DesertHardMode, "Done");
            	break;

            case "UnlockLakeForest":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.UnlockLakeForest, "Done");
            	break;

            case "LakeForestHardMode":
            	PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.LakeForestHardMode, "Done");
            	break;
        }
    }

    //--------------------------Checking If Achievement is Finished--------------------------------

    public bool checkAchievementStatus(string googleAchievementKey)
    {
        // Starts as false and becomes true only when the stored value for the key is exactly
        // "Done", so a true result means the achievement is already finished. Unknown keys, unset
        // preferences and any other stored value all give false.
        bool achievNotFound = false;

		// Each case reads its own PlayerPrefsManager slot. The comparison is ordinal, so a stored
		// "done" or "Done " counts as not finished.
		switch (googleAchievementKey)
        {
        	case "FinishTutorial":
        		// achievementToFind is declared in this first section and reused by the later
        		// cases through the shared switch scope.
        		string achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.FinishTutorial);
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

        	case "ScoreBirdie":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScoreBirdie);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ScoreEagle":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScoreEagle);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ScoreAlbatross":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScoreAlbatross);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ScoreHoleInOne":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScoreHoleInOne);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "ScoreCondor":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScoreCondor);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UnlockDolphineMarine":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockDolphineMarine);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UnlockSnowWindMountain":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockSnowWindMountain);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UnlockSkyRuin":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockSkyRuin);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UnlockSugarEden":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockSugarEden);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "JoinAGuild":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.JoinAGuild);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ReachLevel5":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel5);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ReachLevel10":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel10);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ReachLevel20":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel20);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "ReachLevel30":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel30);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "ReachLevel40":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel40);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ReachLevel50":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel50);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            // The six win tiers are checked separately, which is what lets
            // unlockPlayerWinAchievement request only the tiers that are missing.
            case "WinMultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.WinMultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "Win10MultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.Win10MultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "Win15MultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.Win15MultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "Win25MultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.Win25MultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "Win50MultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.Win50MultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "Win100MultiPlayerMatch":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.Win100MultiPlayerMatch);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UseTheLotto":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UseTheLotto);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

        	
            case "MiyabitsuIsland":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MiyabitsuIsland);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            // Hard-mode flags are read from their own slots, matching the slots written in
            // tagFinishedAchievement.
            case "DolphinMarineResortHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.DolphinMarineResortHardMode);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "SnowWindMountainHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.SnowWindMountainHardMode);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "SweetSugarEdenHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.SweetSugarEdenHardMode);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ScarletCanyon":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScarletCanyon);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "ScarletCanyonHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ScarletCanyonHardMode);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "MiyabitsuIslandHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MiyabitsuIslandHardMode);
        	
        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "UseFusion":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UseFusion);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "ChangeEquippedOutfits":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ChangeEquippedOutfits);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            // Medal tiers follow the same pattern; each threshold has its own slot.
            case "MedalCount5":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MedalCount5);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "MedalCount20":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MedalCount20);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "MedalCount35":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MedalCount35);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "MedalCount50":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MedalCount50);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;

            case "UnlockDesert":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockDesert);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "DesertHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.DesertHardMode);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "UnlockLakeForest":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockLakeForest);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
            case "LakeForestHardMode":
        		achievementToFind = PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.LakeForestHardMode);

        		if (achievementToFind == "Done")
                    {
                        achievNotFound = true;
                    }
        		break;
        }
        // Callers negate this value to decide whether to send a request, so a key that falls
        // through with false is requested every time it is triggered.
        return achievNotFound;
	}

	//--------------------------Check player score description--------------------------//
	
	public string checkPlayerGameScore(int Score)
	{
		string returnString;
		// Maps strokes relative to par to a score name, with one case for each value from -4 to 8.
		// Example: three under par on a hole, Score -3, returns "Albatross".
		switch (Score) 
		{
			// The four under-par names returned here are the exact strings
			// unlockShotScoreAchievement switches on.
			case -4:
				returnString = "Condor";
				break;

			case -3:
				returnString = "Albatross";
				break;

			case -2:
				returnString = "Eagle";
				break;

			case -1: 
				returnString = "Birdie";
				break;

			// "Par" and the over-par names match no case in unlockShotScoreAchievement, so passing
			// them on unlocks nothing.
			case 0:
				returnString = "Par";
				break;

			case 1:
				returnString = "Bogey";
				break;

			case 2:
				returnString = "DoubleBogey";
				break;

			case 3:
				returnString = "TripleBogey";
				break;

			// From 4 over par upward the name is "Plus" followed by the number, up to "Plus8".
			case 4:
				returnString = "Plus4";
				break;

			case 5:
				returnString = "Plus5";
				break;

			case 6:
				returnString = "Plus6";
				break;

			case 7:
				returnString = "Plus7";
				break;

			case 8:
				returnString = "Plus8";
				break;

			default:
				// Any value outside -4 to 8 lands here: 9 or more, and also -5 or less, all return
				// "Plus9".
				returnString = "Plus9";
				break;

		}

		// returnString is set on every path, including the default, so the method always returns a
		// non-null name.
		return returnString;
	}

}
