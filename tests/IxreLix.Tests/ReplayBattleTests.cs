using System.Linq;
using Eagle;
using IxreLix.Network;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class ReplayBattleTests
    {
        const string HoleSetGrid = "\"UI Root (2D)/Camera/Hole Set Grid\"";

        static void OpenHoleSetSelect(GameRun run)
        {
            SceneSelector.LoadReplayHoleSetSelect();
            run.Until(() => Application.loadedLevelName == "ReplayHoleSetSelect" && !SceneSelector.NowLoading());
        }

        [Fact]
        public void AHoleSetNoOtherPlayerHasPlayedIsRefusedAndTheChoiceStays()
        {
            using (GameRun run = GameRun.Start())
            {
                OpenHoleSetSelect(run);
                Assert.Contains("Label  \"Dolphin Marine Resort 3 Holes\\nDolphin Marine Resort Hole 1 / ", run.Do("show " + HoleSetGrid));

                run.Do("click " + HoleSetGrid + "/\"Hole Set 1\"");
                run.Until(() => GameObject.Find("YesNo Dialog Panel(Clone)") != null);
                Assert.Contains("messageLabel  \"No other player has played these holes yet.\"", run.Do("show"));
                Assert.Equal("ReplayHoleSetSelect", Application.loadedLevelName);
                Assert.Null(SharedObjectManager.Get<CharacterHoleInfo>());
            }
        }
    }
}
