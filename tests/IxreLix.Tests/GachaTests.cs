using System;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class GachaTests
    {
        /// <summary>
        /// Object path prefixes shared by the commands and GameObject.Find. Pages extends Camera,
        /// while Result hangs under the result scene's own root.
        /// </summary>
        const string Camera = "Gacha HUD/2D UI Objects/Camera/";
        const string Pages = Camera + "Gacha Panel/Pages/";
        const string Result = "UI Root (2D)/Camera/Gacha Result HUD";

        /// <summary>The character's code of that gacha (the master data has one per gender: male, female).</summary>
        static int Code(int male, int female)
        {
            // Any gender other than MALE takes the female code; for a male character, Code(201,
            // 202) gives 201.
            return WebAPIManager.GetInstance().CharacterInfo.Gender == (int)GENDER.MALE ? male : female;
        }

        /// <summary>Runs until the gacha screen has loaded and centred its page.</summary>
        static void UntilGacha(GameRun run)
        {
            // The checks run left to right, so the Dots lookup in DotSprites only happens once
            // Gacha is the loaded level and the loading object is gone. The limit is 600 frames,
            // double Until's default.
            run.Until(() => Application.loadedLevelName == "Gacha" && GameObject.Find("LoadingParamObject") == null && DotSprites().Contains("Dot on"), 600);
        }

        static void OpenGacha(GameRun run)
        {
            // Expects the main menu to be up, as GameRun.Start leaves it.
            run.Do("click \"Main Menu HUD(Clone)/Camera/Gacha Button\"");
            UntilGacha(run);
        }

        /// <summary>Opens the gacha screen and scrolls to the box's page.</summary>
        static void OpenBox(GameRun run)
        {
            OpenGacha(run);
            // A drag of -1000 on x scrolls past the middle page to the box, the third page in the
            // left-to-right order the first test checks; the 30 frames give the scroll time to
            // finish before the page is used.
            run.Do("drag \"" + Pages + "Normal Gacha(Clone)\" -1000 0");
            run.Do("frames 30");
        }

        /// <summary>Opens the page's execute dialog and taps the draw button; runs until the result shows.</summary>
        static void Draw(GameRun run, string page, string button)
        {
            // Clicking the page opens its execute dialog, whose button is then reached under the
            // same path.
            run.Do("click \"" + Pages + page + "\"");
            run.Do("click \"" + Pages + page + "/Execute Dialog/" + button + "\"");
            // Waits first for the performance scene, then up to 300 frames for the result scene,
            // so a draw that never leaves the gacha screen fails at the first wait.
            run.Until(() => Application.loadedLevelName == "GachaPerformance");
            run.Until(() => Application.loadedLevelName == "GachaResult", 300);
        }

        /// <summary>Taps through the reveals until the list of all items has played (its buttons show).</summary>
        static void TapToTheList(GameRun run)
        {
            // Bounded at 100 taps and stops as soon as the Home button exists; the assertion below
            // reports when it never appeared.
            for (int i = 0; i < 100 && GameObject.Find(Result + "/Home Button") == null; i++)
            {
                run.Do("click \"" + Result + "\"");
            }
            Assert.NotNull(GameObject.Find(Result + "/Home Button"));
        }

        static List<string> DotSprites()
        {
            // Sprite names come in child order, and the tests compare exact sequences, so each
            // dot's position maps to one page.
            return GameObject.Find(Camera + "Dots").GetComponentsInChildren<UISprite>().Select(s => s.spriteName).ToList();
        }

        [Fact]
        public void TheMainMenusGachaButtonShowsAPagePerGachaWithTheStartOrTheDefaultPageCentredAndThePoints()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                // Gacha points 1000, CP 30, box tickets 2; the labels below show these, with the
                // plain ticket count at 0.
                own.Give(1000, 30, 2);
                OpenGacha(run);
                Assert.Empty(Engine.Errors);
                string shown = run.Do("show \"Gacha HUD\"");
                // Ordering by local x gives the pages left to right.
                Assert.Equal(new[] { "Normal Gacha", "Rare Gacha", "Box Gacha" }, UnityEngine.Object.FindObjectsOfType<Gacha>().OrderBy(g => g.transform.localPosition.x).Select(g => g.GachaData.gacha_title));
                Assert.Equal(new[] { "Dot on", "Dot off", "Dot off" }, DotSprites());
                Assert.Contains("message  \"Spend your gacha points here!\"", shown);
                // Removing carriage returns lets the expected multi-line text match whatever line
                // endings show prints.
                Assert.Contains("gachaPointsLabel  \"1000\"\n    cpLabel  \"30\"\n    ticketLabel  \"0\"\n    boxTicketLabel  \"2\"", shown.Replace("\r", ""));

                // Loading the gacha with the rare gacha's code centres its page, so the middle dot
                // lights and its message shows.
                SceneSelector.LoadGacha(Code(201, 202));
                UntilGacha(run);
                Assert.Equal(new[] { "Dot off", "Dot on", "Dot off" }, DotSprites());
                Assert.Contains("message  \"Rare items from rarity 3 up!\"", run.Do("show \"Gacha HUD\""));
            }
        }

        [Fact]
        public void ADrawSpendsItsCostPlaysThePerformanceRevealsTheItemsOneTapAtATimeThenDrawsAgainAndLeaves()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                own.Give(0, 1000, 0);
                int itemsBefore = own.Character.Items.Count;
                OpenGacha(run);
                // A -400 drag moves one page, from the normal gacha to the rare one.
                run.Do("drag \"" + Pages + "Normal Gacha(Clone)\" -400 0");
                run.Do("frames 30");
                Assert.Equal(new[] { "Dot off", "Dot on", "Dot off" }, DotSprites());

                // The 11-draw takes 500 CP: 1000 becomes 500 on the server and in the game's user
                // info, and the character gains 11 items.
                Draw(run, "Rare Gacha(Clone)", "Draw 11 Button");
                Assert.Equal(500, own.User.Cp);
                Assert.Equal(500, manager.UserInfo.Cp);
                Assert.Equal(itemsBefore + 11, own.Character.Items.Count);
                // The first tap leaves the page at 1/11; only the second moves it to 2/11.
                Assert.Contains("pageLabel  \"1/11\"", run.Do("show \"" + Result + "\""));
                run.Do("click \"" + Result + "\"");
                Assert.Contains("pageLabel  \"1/11\"", run.Do("show \"" + Result + "\""));
                run.Do("click \"" + Result + "\"");
                Assert.Contains("pageLabel  \"2/11\"", run.Do("show \"" + Result + "\""));
                TapToTheList(run);
                GachaResultList list = UnityEngine.Object.FindObjectOfType<GachaResultList>();
                Assert.Equal(GachaResultList.eTYPE.ELEVEN, list.currentType);
                Assert.Equal(11, list.GetComponentsInChildren<SelectableItemCard>().Count(c => c.Item != null));

                run.Do("click \"" + Result + "/One More Button\"");
                // Waiting for the One More button to be gone makes sure the new draw's result is
                // showing, not the old list.
                run.Until(() => Application.loadedLevelName == "GachaResult" && GameObject.Find(Result + "/One More Button") == null, 300);
                // The second 11-draw takes the remaining 500 CP, to 0, and adds 11 more items, 22
                // in all.
                Assert.Equal(0, own.User.Cp);
                Assert.Equal(itemsBefore + 22, own.Character.Items.Count);
                TapToTheList(run);
                run.Do("click \"" + Result + "/Home Button\"");
                run.UntilLoaded("MainMenu");
            }
        }

        [Fact]
        public void GachaPointsBuyADrawsItemsOneByOneAndShortOfCpARareDrawOffersTheCpShop()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                own.Give(500, 0, 0);
                OpenGacha(run);
                run.Do("click \"" + Pages + "Normal Gacha(Clone)\"");
                // The normal page's dialog offers 2 draws for 400 gacha points; 500 - 400 leaves
                // the 100 checked below.
                Assert.Contains("costLabel  \"400\"\n    drawCountLabel  \"2\"", run.Do("show \"" + Pages + "Normal Gacha(Clone)/Execute Dialog\"").Replace("\r", ""));
                run.Do("click \"" + Pages + "Normal Gacha(Clone)/Execute Dialog/Draw 10 Button\"");
                run.Until(() => Application.loadedLevelName == "GachaPerformance");
                // The drawn items are handed to the performance scene through the shared object
                // under the gacha's key.
                Assert.Equal(2, ((List<CharacterItemInfo>)SharedObjectManager.Get(Gacha.sharedKeyGachaItemList)).Count);
                Assert.Equal(100, own.User.GachaPoints);
                Assert.Equal(100, WebAPIManager.GetInstance().UserInfo.GachaPoints);

                SceneSelector.LoadGacha(Code(201, 202));
                UntilGacha(run);
                run.Do("click \"" + Pages + "Rare Gacha(Clone)\"");
                // With no tickets, the ticket button brings up no dialog.
                run.Do("click \"" + Pages + "Rare Gacha(Clone)/Execute Dialog/Ticket Button\"");
                Assert.Null(GameObject.Find(Camera + "YesNo Dialog Panel(Clone)"));
                // With 0 CP, the single draw instead asks with a Not Enough CP dialog.
                run.Do("click \"" + Pages + "Rare Gacha(Clone)/Execute Dialog/Draw 1 Button\"");
                Assert.Contains("titleLabel  \"Not Enough CP\"", run.Do("show \"" + Camera + "YesNo Dialog Panel(Clone)\""));
                // Sending OnYesButtonClick invokes the dialog's handler directly rather than
                // clicking a button.
                run.Do("send \"" + Camera + "YesNo Dialog Panel(Clone)\" OnYesButtonClick");
                Assert.True(GameObject.Find("ShopHUD(Clone)/cpShopPage").activeInHierarchy);
                Assert.Equal("Gacha", Application.loadedLevelName);
                // The CP shop opens over the gacha scene, and the server's log still holds 2
                // entries, so neither rare attempt was logged.
                Assert.Equal(2, own.Character.GachaLog.Count);
            }
        }

        [Fact]
        public void ABoxShowsItsStockPerRarityAndItsCopiesLeftPerItemAndItsResetRefillsIt()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                // Ten box tickets pay for exactly one 10-draw, leaving 0.
                own.Give(0, 0, 10);
                OpenBox(run);
                string page = Pages + "Box Gacha(Clone)";
                Assert.Contains("boxRemainLabel  \"50\"\n  boxTotalLabel  \"/50\"", run.Do("show \"" + page + "\"").Replace("\r", ""));
                Assert.Contains("Rarity 3\n    contentsLabel  \"15\"\n    totalLabel  \"/15\"", run.Do("show \"" + page + "\"").Replace("\r", ""));

                Draw(run, "Box Gacha(Clone)", "Draw 10 Button");
                Assert.Equal(0, own.User.BoxGachaTickets);
                TapToTheList(run);
                run.Do("click \"" + Result + "/Back Gacha Top Button\"");
                UntilGacha(run);
                Assert.Contains("boxRemainLabel  \"40\"", run.Do("show \"" + page + "\""));

                run.Do("click \"" + page + "/Detail Button\"");
                run.Do("frames 5");
                GachaItemSeriesRoot[] rarities = UnityEngine.Object.FindObjectsOfType<GachaItemSeriesRoot>();
                // Both the per-rarity remain labels and the per-card counts must sum to 50 - 10 =
                // 40.
                Assert.Equal(40, rarities.Sum(r => int.Parse(r.transform.Find("remain").GetComponent<UILabel>().text)));
                Assert.Equal(40, UnityEngine.Object.FindObjectsOfType<GachaItemCard>().Sum(c => int.Parse(c.transform.Find("gachaNow").GetComponent<UILabel>().text)));
                // The last 10 items the character gained are the box draw's; grouping by code
                // counts the copies of each.
                Dictionary<int, int> drawn = own.Character.Items.Skip(own.Character.Items.Count - 10).GroupBy(i => i.Code).ToDictionary(g => g.Key, g => g.Count());
                foreach (GachaItemCard card in UnityEngine.Object.FindObjectsOfType<GachaItemCard>())
                {
                    int got;
                    // A code not drawn leaves got at 0, so that card shows its full amount; an
                    // amount of 3 with 1 drawn shows "2".
                    drawn.TryGetValue(card.Item.code, out got);
                    Assert.Equal((card.Lineup.amount - got).ToString(), card.transform.Find("gachaNow").GetComponent<UILabel>().text);
                }

                run.Do("click \"" + Camera + "Box Gacha Detail/Reset Button\"");
                Assert.Contains("messageLabel  \"Reset the box? Every prize goes back into it.\"", run.Do("show \"" + Camera + "YesNo Dialog Panel(Clone)\""));
                // While the confirm dialog is open, the server's box still holds 40, so asking
                // alone changes nothing.
                Assert.Equal(40, GameRun.Call(WebAPIManager.GetInstance().WebAPI.Interface.BoxGachaContentsAsync(own.Character.Id, Code(301, 302))).BoxContents.Count);
                // Confirming refills the box and reloads the gacha screen, which shows 50 again.
                run.Do("send \"" + Camera + "YesNo Dialog Panel(Clone)\" OnYesButtonClick");
                UntilGacha(run);
                Assert.Contains("boxRemainLabel  \"50\"", run.Do("show \"" + page + "\""));
            }
        }

        [Fact]
        public void ABoxRedrawTheServerRefusesTakesNothingFromTheBoxSoTheNextDrawStillOffersAnother()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                own.Give(0, 0, 10);
                OpenBox(run);
                Draw(run, "Box Gacha(Clone)", "Draw 10 Button");
                TapToTheList(run);
                // With the tickets spent, each One More press brings up a dialog instead of a
                // draw; its right button is clicked three times.
                for (int i = 0; i < 3; i++)
                {
                    run.Do("click \"" + Result + "/One More Button\"");
                    run.Until(() => GameObject.Find("UI Root (2D)/Camera/YesNo Dialog Panel(Clone)") != null);
                    run.Do("click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"");
                }
                // Ten new tickets let the next One More go through as a real draw, and the list
                // afterwards must still offer One More.
                own.Give(0, 0, 10);
                run.Do("click \"" + Result + "/One More Button\"");
                run.Until(() => Application.loadedLevelName == "GachaResult" && GameObject.Find(Result + "/One More Button") == null, 300);
                TapToTheList(run);
                Assert.NotNull(GameObject.Find(Result + "/One More Button"));
            }
        }

        [Fact]
        public void TheHistoryShowsElevenRowsAPageNewestFirstAndItsPagingWraps()
        {
            using (OwnServer own = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                // 550 CP is enough for both direct calls, since Call fails the test on any refused
                // call.
                own.Give(0, 550, 0);
                APIInterface api = WebAPIManager.GetInstance().WebAPI.Interface;
                // Executed through the API, not the UI, so the history holds a fixed set of
                // records before the screen opens.
                GameRun.Call(api.GachaExecuteAsync(own.Character.Id, Code(201, 202), Code(2012, 2022)));
                GameRun.Call(api.GachaExecuteAsync(own.Character.Id, Code(201, 202), Code(2011, 2021)));
                OpenGacha(run);
                string dialog = Camera + "Gacha History Dialog";

                run.Do("click \"" + Camera + "History Button\"");
                run.Do("frames 5");
                Assert.Contains("pageLabel  \"1/2 Page\"", run.Do("show \"" + dialog + "\""));
                GachaHistoryRecord[] rows = GameObject.Find(dialog + "/Records").GetComponentsInChildren<GachaHistoryRecord>();
                Assert.Equal(11, rows.Length);
                // Newest first: the last call's single draw heads the page, then rows of the
                // earlier 11-draw.
                Assert.Equal("Rare Gacha x1", rows[0].GachaTypeName);
                Assert.All(rows.Skip(1), r => Assert.Equal("Rare Gacha x10 (+1)", r.GachaTypeName));

                run.Do("click \"" + dialog + "/Next Button\"");
                run.Do("frames 5");
                Assert.Contains("pageLabel  \"2/2 Page\"", run.Do("show \"" + dialog + "\""));
                rows = GameObject.Find(dialog + "/Records").GetComponentsInChildren<GachaHistoryRecord>();
                // 11 + 1 = 12 records fill page 1 with 11 rows; page 2 keeps its 11 rows but only
                // one has an item name.
                Assert.Equal(11, rows.Length);
                Assert.Equal(1, rows.Count(r => r.ItemName != string.Empty));
                // Next on the last page wraps to page 1, and Back on page 1 wraps to page 2.
                run.Do("click \"" + dialog + "/Next Button\"");
                run.Do("frames 5");
                Assert.Contains("pageLabel  \"1/2 Page\"", run.Do("show \"" + dialog + "\""));
                run.Do("click \"" + dialog + "/Back Button\"");
                run.Do("frames 5");
                Assert.Contains("pageLabel  \"2/2 Page\"", run.Do("show \"" + dialog + "\""));
                run.Do("click \"" + dialog + "/Close Button\"");
                Assert.Null(GameObject.Find(dialog));
            }
        }
    }
}
