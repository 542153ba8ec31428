// Stand-in for the game's server (not the real server): the present box and the daily login bonus.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class PresentHandlers
	{
		/// <summary>Presents on one page of ListPresentItems.</summary>
		public const int PresentsPerPage = 20;

		/// <summary>
		/// When a new login bonus day starts (server clock): 19:00, as the game's main menu rolls its
		/// notice day over (MainMenuController.checkTimeOffset).
		/// </summary>
		public static readonly TimeSpan DayRollover = new TimeSpan(19, 0, 0);

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/present_box/list", ListPresentItems);
			table.AddWithSession("/login_bonus/get", LoginBonus);
		}

		/// <summary>
		/// ListPresentItems. Args: characterId (the session user's), page (optional, 1 = the first page;
		/// missing or 0 is the first page too). Answer: items (that page of the present box, newest first,
		/// PresentsPerPage a page, as Models.PresentItemInfo), allPresentCount (the whole box), pages (0 for
		/// an empty box). A negative page: RETENTION 400.
		/// </summary>
		public static JsonData ListPresentItems(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int page = request.GetOptionalInt("page") ?? 1;
			if (page < 0)
			{
				throw ServerRequest.BadArgument("page must be 1 or more.");
			}
			page = Math.Max(page, 1);
			List<PresentRecord> newestFirst = character.Presents.OrderByDescending(p => p.Id).ToList();
			JsonData answer = Json.NewObject();
			answer["items"] = Models.ListOf(newestFirst.Skip((page - 1) * PresentsPerPage).Take(PresentsPerPage), Models.PresentItemInfo);
			answer["allPresentCount"] = newestFirst.Count;
			answer["pages"] = (newestFirst.Count + PresentsPerPage - 1) / PresentsPerPage;
			return answer;
		}

		/// <summary>
		/// LoginBonus. Args: character_id (the session user's; the game sends this key in snake_case).
		/// The first call of a login bonus day (LoginBonusDay) counts the day and puts that day's reward
		/// (MasterData.LoginBonusRewards, cycling) into the present box. Answer: totalLoginDays, and
		/// itemInfo (the reward: masterItemCode, amount) only when one was given now; a later call on the
		/// same day gives nothing and leaves itemInfo out (the game then shows no dialog).
		/// </summary>
		public static JsonData LoginBonus(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("character_id"));
			DateTime today = LoginBonusDay(request.State.Now);
			JsonData answer = Json.NewObject();
			if (character.LastLoginBonusDay != today)
			{
				character.LastLoginBonusDay = today;
				character.TotalLoginDays++;
				IList<LoginBonusRewardData> rewards = request.MasterData.LoginBonusRewards;
				if (rewards.Count > 0)
				{
					LoginBonusRewardData reward = rewards[(character.TotalLoginDays - 1) % rewards.Count];
					ItemData item = request.MasterData.FindItem(reward.MasterItemCode);
					request.State.AddPresent(character, reward.MasterItemCode, item, reward.Amount, "Login bonus: day " + character.TotalLoginDays);
					answer["itemInfo"] = Models.ItemInfo(reward.MasterItemCode, reward.Amount);
				}
			}
			answer["totalLoginDays"] = character.TotalLoginDays;
			return answer;
		}

		/// <summary>The login bonus day a moment falls on: its date, counting days from DayRollover to DayRollover.</summary>
		public static DateTime LoginBonusDay(DateTime time)
		{
			return (time - DayRollover).Date;
		}
	}
}
