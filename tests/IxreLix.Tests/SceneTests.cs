/*
 * Tests SceneSelector's scene switches and the scenes reached through them. Each switch passes
 * through the Loading scene with an overlay, and it saves equipment registered in
 * SharedObjectManager. The tests check which targets close the overlay themselves (Config, Error,
 * Notice) and which leave it open (PresentBox, GolfCourse). They also check that the Error and
 * Notice buttons lead to Title and that the debug overlay shows frame rate and memory.
 */
using System.Collections.Generic;
using System.Linq;
using Eagle;
using IxreLix.Network;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class SceneTests
    {
        [Fact]
        public void ASceneSwitchPassesThroughLoadingSavesTheEquipmentAndClosesTheOverlay()
        {
            using (GameRun run = GameRun.Start())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                // A deep copy is changed, so the manager's own info stays as it was. It only shows
                // the removed head item if the switch saves the registered copy.
                CharacterEquipmentInfo changed = manager.CharacterEquipmentInfo.DeepCopy();
                Assert.NotNull(changed.Head.MainCharacterItem);
                changed.Head.MainCharacterItem = null;
                SharedObjectManager.Register(changed);

                // Two loads are requested in a row. The asserts expect Config, the first request,
                // to be the scene reached.
                SceneSelector.LoadConfig();
                SceneSelector.LoadRanking();
                List<string> seen = new List<string>();
                // At most 60 frames. The i == 0 clause runs the first frame before
                // LoadingParamObject exists, and the loop stops once that object is gone.
                for (int i = 0; i < 60 && (i == 0 || GameObject.Find("LoadingParamObject") != null); i++)
                {
                    run.Do("frames 1");
                    seen.Add(Application.loadedLevelName + (SceneSelector.NowLoading() ? " with the overlay" : ""));
                }
                Assert.Contains("Loading with the overlay", seen);
                Assert.Equal("Config", Application.loadedLevelName);
                Assert.False(SceneSelector.NowLoading());
                Assert.Null(GameObject.Find("Loading UI(Clone)"));
                Assert.Null(manager.CharacterEquipmentInfo.Head.MainCharacterItem);
                // After saving, the registered equipment is no longer registered.
                Assert.Null(CharacterEquipmentInfo.GetRegisteredEquipmentInfo());
                Assert.Equal(Sounds.BGM.MainMenu, Sounds.BGM.Playing);

                SceneSelector.LoadPresentBox();
                run.Until(() => Application.loadedLevelName == "PresentBox");
                run.Do("frames 5");
                // PresentBox leaves the overlay open until CloseNowLoading is called.
                Assert.True(SceneSelector.NowLoading());
                SceneSelector.CloseNowLoading();

                CharacterHoleInfo hole = ((List<CharacterHoleInfo>)SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList)).First();
                // Loading a single-play course sets GameMode.Mode and registers the given hole
                // object itself, before the scene loads.
                SceneSelector.LoadSinglePlayGolfCourse(hole);
                Assert.Equal(0, GameMode.Mode);
                Assert.Same(hole, SharedObjectManager.Get<CharacterHoleInfo>());
                run.Until(() => Application.loadedLevelName == "GolfCourse");
                Assert.True(SceneSelector.NowLoading());
            }
        }

        [Fact]
        public void TheErrorSceneClosesTheOverlayAndItsStartButtonLoadsTheTitle()
        {
            using (GameRun run = GameRun.Start())
            {
                SceneSelector.LoadPresentBox();
                run.Until(() => Application.loadedLevelName == "PresentBox");
                Assert.True(SceneSelector.NowLoading());
                // The Error scene is loaded directly rather than through SceneSelector, while the
                // overlay is still open. It must close the overlay within two frames.
                Application.LoadLevel("Error");
                run.Until(() => Application.loadedLevelName == "Error");
                run.Do("frames 2");
                Assert.False(SceneSelector.NowLoading());

                run.Do("click Error/\"Start Button\"");
                run.Until(() => Application.loadedLevelName == "Title");
            }
        }

        [Fact]
        public void TheNoticeSceneShowsItsUrlAndItsCloseLoadsTheTitle()
        {
            using (GameRun run = GameRun.Start())
            {
                // LoadNotice's scene shows the address registered under WebViewUrl.
                SharedObjectManager.Register("WebViewUrl", "http://example.invalid/maintenance");
                SceneSelector.LoadNotice();
                run.Until(() => Application.loadedLevelName == "Notice" && !SceneSelector.NowLoading());
                Assert.Contains("urlLabel  \"http://example.invalid/maintenance\"", run.Do("show"));

                run.Do("send \"UI Root (2D)/Camera/Notice Web Panel(Clone)\" OnCloseButton");
                run.Until(() => Application.loadedLevelName == "Title");
            }
        }

        [Fact]
        public void TheDebugOverlaysShowFramesAndMemory()
        {
            using (GameRun run = GameRun.Start())
            {
                run.Do("wait 1");
                string shown = run.Do("show \"UI Root (2D)/Camera/Debug\"");
                // The run steps at 30 frames per second, so the counter reads exactly 30.00.
                Assert.Contains("FPS  \"FPS : 30.00\"", shown);
                Assert.Contains("RAM  \"RAM : ", shown);
                // The heap details show only while the Status element is held down.
                run.Do("press \"UI Root (2D)/Camera/Debug/Status\"");
                Assert.Contains("MonoHeap: ", run.Do("show \"UI Root (2D)/Camera/Debug/Status\""));
                run.Do("release \"UI Root (2D)/Camera/Debug/Status\"");
                Assert.DoesNotContain("MonoHeap", run.Do("show \"UI Root (2D)/Camera/Debug/Status\""));
            }
        }
    }
}
