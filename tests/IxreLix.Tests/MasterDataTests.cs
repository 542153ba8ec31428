/*
 * Checks that master data, text and player parameters load and answer lookups. The first test
 * finds every table getter on MasterDataAsset by reflection and calls MasterDataManager.Get<T> for
 * each return type. The other two use GameRun.Bare, which has no login.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class MasterDataTests
    {
        [Fact]
        public void AfterTheTitleStartEveryTableIsLoadedAndLooksUpRowsByCode()
        {
            using (GameRun run = GameRun.Start(onlyStart: true))
            {
                run.UntilLoggedIn();
                MasterDataManager manager = MasterDataManager.Instance;
                MethodInfo get = typeof(MasterDataManager).GetMethod("Get");
                foreach (MethodInfo getter in typeof(MasterDataAsset).GetMethods().Where(m => m.Name.StartsWith("Get") && m.Name.EndsWith("Table")))
                {
                    // Builds Get<T> for the table type and fails with the type's name if it
                    // returns null.
                    Assert.True(get.MakeGenericMethod(getter.ReturnType).Invoke(manager, null) != null, getter.ReturnType.Name + " is not loaded");
                }

                ITEM_DATA shirt = manager.GetItemData(102002000);
                Assert.Equal(102002000, shirt.code);
                // Unknown codes give null instead of throwing, for items and skills alike.
                Assert.Null(manager.GetItemData(999));
                Assert.Equal("Tomahawk Shot", manager.GetSkillData(101).name);
                Assert.Null(manager.GetSkillData(999));
                int[] codes = manager.Get<ItemTable>().All().Select(i => i.code).ToArray();
                // The item table lists its rows in ascending code order.
                Assert.Equal(codes.OrderBy(c => c), codes);
                Assert.True(codes.Length > 50);
            }
        }

        [Fact]
        public void TextComesFromTheShippedTextFile()
        {
            GameRun.Bare();
            Assert.Equal("Do you want to quit the game?", TextManager.GetString("APPLICATION_QUIT_MESSAGE"));
        }

        [Fact]
        public void PlayerParametersAndClubDistancesAnswerFromTheShippedData()
        {
            GameRun.Bare();
            bool loaded = false;
            // The shot distances load only after the player parameters have loaded; the flag is
            // set at the end of that chain.
            PlayerParamMaster.Instance.UpdatePlayerParamMaster(() => ShotDistanceInfoManager.Instance.UpdateShotDistanceInfo(() => loaded = true));
            // Steps frames until both loads have finished, so the asserts below read loaded data.
            GameRun.Frames(() => loaded);

            Assert.Equal(50, PlayerParamMaster.Instance.GetMaxMp(0));
            Assert.Equal(55, PlayerParamMaster.Instance.GetMaxMp(20));
            Assert.Equal(5, PlayerParamMaster.Instance.GetRestoreMp(20));
            Assert.Equal(3, PlayerParamMaster.Instance.LevelOfSkill(42));
            Assert.Equal(210f, ShotDistanceInfoManager.Instance.GetInfoByClub(GolfClubEnum.Wood1).Single(i => i.ballKind == BallKind.Normal).distance);
        }
    }
}
