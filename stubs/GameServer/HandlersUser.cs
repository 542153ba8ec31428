// Stand-in for the game's server (not the real server): partner-app rewards and the tutorial progress.
using LitJson;

namespace GameServer
{
	public static class UserHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/users/confirm_app_reward", ConfirmUserAppReward);
			table.AddWithSession("/users/apply_app_reward", ApplyUserAppReward);
			table.AddWithSession("/tutorial/save", SaveTutorialProgress);
		}

		/// <summary>
		/// ConfirmUserAppReward. No args. No partner app ever leaves a reward here, so the answer is {}:
		/// appRewardCode, the waiting reward's code, is left out for "none". The game's parser reads the
		/// missing key as a null code, so the check succeeds with no code and nothing is applied. There is
		/// no code that means "none" to the game: any number is applied as a reward on its next Confirm.
		/// </summary>
		public static JsonData ConfirmUserAppReward(ServerRequest request)
		{
			return Json.NewObject();
		}

		/// <summary>
		/// ApplyUserAppReward. Args: appRewardCode. Since no reward is ever waiting (see
		/// ConfirmUserAppReward), every code is refused: RETENTION 404.
		/// </summary>
		public static JsonData ApplyUserAppReward(ServerRequest request)
		{
			int code = request.GetInt("appRewardCode");
			throw RpcErrorException.Retention(ErrorCodes.NotFound, "No app reward " + code + " is waiting.");
		}

		/// <summary>
		/// SaveTutorialProgress. Args: tutorialStep (0 or more). Stores it as the selected character's
		/// step. Answer: tutorialStep (the stored step). A negative step: RETENTION 400; a user without a
		/// character: RETENTION 404.
		/// </summary>
		public static JsonData SaveTutorialProgress(ServerRequest request)
		{
			int step = request.GetInt("tutorialStep");
			if (step < 0)
			{
				throw ServerRequest.BadArgument("tutorialStep must be 0 or more.");
			}
			CharacterRecord character = request.State.SelectedCharacterOf(request.User);
			if (character == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "Please create a character first.");
			}
			character.TutorialStep = step;
			JsonData answer = Json.NewObject();
			answer["tutorialStep"] = character.TutorialStep;
			return answer;
		}
	}
}
