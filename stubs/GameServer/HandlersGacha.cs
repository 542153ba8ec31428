// Stand-in for the game's server (not the real server): the gachas - a draw, the box of a box gacha and the
// log of what was drawn. Nothing here sells CP (paid money; the billing stand-ins answer unpaid): a user has
// only the balances the server's state gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class GachaHandlers
	{
		/// <summary>Rows on one page of the log (the game's GACHA_HISTORY.MAX_RECORD_COUNT).</summary>
		public const int LogRowsPerPage = 11;

		private static readonly Random random = new Random();

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/gacha/execute", GachaExecute);
			table.AddWithSession("/gacha/box_status", BoxGachaStatus);
			table.AddWithSession("/gacha/box_contents", BoxGachaContents);
			table.AddWithSession("/gacha/box_reset", BoxGachaReset);
			table.AddWithSession("/gacha/log", ListGachaLog);
		}

		/// <summary>
		/// GachaExecute. Args: characterId (the session user's), gachaCode, gachaDrawTypeCode (one of that
		/// gacha's draw types). Draws draw_count prizes of the lineup, each with its amount as its weight; a box
		/// gacha draws without replacement from the copies left in the character's box. The user pays from the
		/// balance of the cost type: gacha points buy the items one by one at cost_value each (a draw gives as
		/// many as they pay for, up to draw_count, as the game's GachaExecuteButton counts them); CP, gacha
		/// tickets and box gacha tickets pay cost_value a draw. Each drawn item becomes a new copy of the
		/// character's (an item with a skill at the lineup's skill level) and a row of its log. Answer:
		/// itemList (the copies, as CharacterItemInfo). An unknown gacha or draw type: RETENTION 400; too
		/// small a balance, or fewer copies left in the box than the draw gives: RETENTION 409, and nothing
		/// changes.
		/// </summary>
		public static JsonData GachaExecute(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GachaData gacha = FindGacha(request, false);
			int drawTypeCode = request.GetInt("gachaDrawTypeCode");
			GachaDrawTypeData drawType = gacha.DrawTypes.FirstOrDefault(d => d.Code == drawTypeCode);
			if (drawType == null)
			{
				throw ServerRequest.BadArgument("The gacha " + gacha.Code + " has no draw type " + drawTypeCode + ".");
			}
			int count = drawType.DrawCount;
			int price = drawType.CostValue;
			if (drawType.CostType == GachaDrawTypeData.GachaPoints && drawType.CostValue > 0)
			{
				count = Math.Min(count, request.User.GachaPoints / drawType.CostValue);
				price = drawType.CostValue * Math.Max(count, 1);
			}
			Dictionary<GachaLineupData, int> weights = gacha.Lineups.ToDictionary(l => l, l => gacha.IsBox ? CopiesLeft(character, gacha, l) : l.Amount);
			int left = weights.Values.Sum();
			if (left == 0 || (gacha.IsBox && left < count))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "The gacha " + gacha.Code + " has " + left + " left to draw.");
			}
			Pay(request.User, drawType.CostType, price);

			List<CharacterItemRecord> copies = new List<CharacterItemRecord>();
			for (int i = 0; i < count; i++)
			{
				GachaLineupData lineup = Pick(weights);
				if (gacha.IsBox)
				{
					weights[lineup]--;
					Drawn(character, gacha).Add(lineup.Code);
				}
				CharacterItemRecord copy = request.State.AddItemCopy(character, request.MasterData.FindItem(lineup.ItemCode));
				if (copy.SkillLevel > 0)
				{
					copy.SkillLevel = lineup.InitialSkillLevel;
				}
				GachaLogRecord log = new GachaLogRecord();
				log.Id = character.GachaLog.Count + 1;
				log.DrawTypeCode = drawType.Code;
				log.ItemCode = lineup.ItemCode;
				log.CreatedAt = request.State.Now;
				character.GachaLog.Add(log);
				copies.Add(copy);
			}
			JsonData answer = Json.NewObject();
			answer["itemList"] = Models.ListOf(copies, Models.CharacterItemInfo);
			return answer;
		}

		/// <summary>
		/// BoxGachaStatus. Args: characterId (the session user's), gachaCode (a box gacha). Answer: boxTotal
		/// (the copies the full box holds) and boxContents (the copies left in the character's box), each a
		/// list indexed by rarity (0 up to the lineup's highest rarity), as the game's box cards read them. Not
		/// a box gacha: RETENTION 400.
		/// </summary>
		public static JsonData BoxGachaStatus(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GachaData gacha = FindGacha(request, true);
			int[] total = new int[gacha.Lineups.Select(l => Rarity(request, l)).DefaultIfEmpty(0).Max() + 1];
			int[] contents = new int[total.Length];
			foreach (GachaLineupData lineup in gacha.Lineups)
			{
				total[Rarity(request, lineup)] += lineup.Amount;
				contents[Rarity(request, lineup)] += CopiesLeft(character, gacha, lineup);
			}
			JsonData answer = Json.NewObject();
			answer["boxTotal"] = Models.ListOf(total, n => new JsonData(n));
			answer["boxContents"] = Models.ListOf(contents, n => new JsonData(n));
			return answer;
		}

		/// <summary>
		/// BoxGachaContents. Args: characterId (the session user's), gachaCode (a box gacha). Answer:
		/// boxContents, the lineup code of each copy left in the character's box (a code as often as copies
		/// of it are left), lowest code first. Not a box gacha: RETENTION 400.
		/// </summary>
		public static JsonData BoxGachaContents(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GachaData gacha = FindGacha(request, true);
			JsonData answer = Json.NewObject();
			answer["boxContents"] = Models.ListOf(gacha.Lineups.SelectMany(l => Enumerable.Repeat(l.Code, CopiesLeft(character, gacha, l))), code => new JsonData(code));
			return answer;
		}

		/// <summary>
		/// BoxGachaReset. Args: characterId (the session user's), gachaCode (a box gacha). Puts every copy
		/// back into the character's box. Answer: reset (true). Not a box gacha: RETENTION 400.
		/// </summary>
		public static JsonData BoxGachaReset(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GachaData gacha = FindGacha(request, true);
			character.BoxGachaDrawn.Remove(gacha.Code);
			JsonData answer = Json.NewObject();
			answer["reset"] = true;
			return answer;
		}

		/// <summary>
		/// ListGachaLog. Args: characterId (the session user's), page (1 = the first). Answer: gachaLog (that
		/// page of the items drawn, newest first, LogRowsPerPage a page, as GachaLogInfo; empty past the last
		/// page) and pages (1 for an empty log). A page below 1: RETENTION 400.
		/// </summary>
		public static JsonData ListGachaLog(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int page = request.GetInt("page");
			if (page < 1)
			{
				throw ServerRequest.BadArgument("page must be 1 or more.");
			}
			IEnumerable<GachaLogRecord> newestFirst = Enumerable.Reverse(character.GachaLog);
			JsonData answer = Json.NewObject();
			answer["gachaLog"] = Models.ListOf(newestFirst.Skip((page - 1) * LogRowsPerPage).Take(LogRowsPerPage), Models.GachaLogInfo);
			answer["pages"] = Math.Max(1, (character.GachaLog.Count + LogRowsPerPage - 1) / LogRowsPerPage);
			return answer;
		}

		/// <summary>The gacha of the gachaCode argument (a box gacha when box); else RETENTION 400.</summary>
		private static GachaData FindGacha(ServerRequest request, bool box)
		{
			int code = request.GetInt("gachaCode");
			GachaData gacha = request.MasterData.FindGacha(code);
			if (gacha == null || (box && !gacha.IsBox))
			{
				throw ServerRequest.BadArgument("There is no " + (box ? "box gacha " : "gacha ") + code + ".");
			}
			return gacha;
		}

		/// <summary>The lineup codes drawn from the character's box of the gacha since its last reset.</summary>
		private static List<int> Drawn(CharacterRecord character, GachaData gacha)
		{
			List<int> drawn;
			if (!character.BoxGachaDrawn.TryGetValue(gacha.Code, out drawn))
			{
				drawn = new List<int>();
				character.BoxGachaDrawn.Add(gacha.Code, drawn);
			}
			return drawn;
		}

		private static int CopiesLeft(CharacterRecord character, GachaData gacha, GachaLineupData lineup)
		{
			return lineup.Amount - Drawn(character, gacha).Count(code => code == lineup.Code);
		}

		private static int Rarity(ServerRequest request, GachaLineupData lineup)
		{
			return request.MasterData.FindItem(lineup.ItemCode).Rarity;
		}

		/// <summary>A prize, each with the chance of its weight among all weights (their sum is above 0).</summary>
		private static GachaLineupData Pick(Dictionary<GachaLineupData, int> weights)
		{
			int roll = random.Next(weights.Values.Sum());
			foreach (KeyValuePair<GachaLineupData, int> weight in weights)
			{
				if (roll < weight.Value)
				{
					return weight.Key;
				}
				roll -= weight.Value;
			}
			throw new InvalidOperationException("The weights changed while a prize was picked.");
		}

		/// <summary>Takes cost from the user's balance of the cost type (the game's GACHA_COST_TYPE).</summary>
		private static void Pay(UserRecord user, int costType, int cost)
		{
			switch (costType)
			{
				case GachaDrawTypeData.GachaPoints:
					user.GachaPoints = Take(user.GachaPoints, cost, "gacha points");
					break;
				case GachaDrawTypeData.Cp:
					user.Cp = Take(user.Cp, cost, "CP");
					break;
				case GachaDrawTypeData.Ticket:
					user.RaidGachaTickets = Take(user.RaidGachaTickets, cost, "gacha tickets");
					break;
				case GachaDrawTypeData.BoxTicket:
					user.BoxGachaTickets = Take(user.BoxGachaTickets, cost, "box gacha tickets");
					break;
				default:
					throw ServerRequest.BadArgument("The draw has an unknown cost type " + costType + ".");
			}
		}

		private static int Take(int balance, int cost, string what)
		{
			if (balance < cost)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, cost + " " + what + " are needed, " + balance + " are held.");
			}
			return balance - cost;
		}
	}
}
