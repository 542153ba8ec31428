using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>
        /// The replay battle: the hole-set choice with its list of set buttons, the matching, and the course
        /// HUD's parts of the battle (the two players' panel, the set's name, the hole card, the hole result's
        /// button, and the battle's result: who won, the rank, the prize and the home button).
        /// </summary>
        static partial void FillReplayBattle()
        {
            Engine.Scenes["ReplayHoleSetSelect"] = () =>
            {
                GameObject camera = SceneUI();
                ReplayHoleSetSelectController select = new GameObject("ReplayHoleSetSelect", typeof(ReplayHoleSetSelectController)).GetComponent<ReplayHoleSetSelectController>();
                Set(select, "grid", Child(camera.transform, "Hole Set Grid", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(select, "holeSetButtonPrefab", Resources.Load("UIs/ReplayHoleSetSelect/Hole Set Button"));
            };
            Prefab("UIs/ReplayHoleSetSelect/Hole Set Button", () => ListButton("Hole Set Button", null, "Label"));
            Engine.Scenes["ReplayBattleMatching"] = () =>
            {
                SceneUI();
                new GameObject("ReplayBattleMatching", typeof(ReplayBattleMatchingController));
            };

            HudPart("Golf Player Info UI").Add(part =>
            {
                Transform panel = Child(part, "Player List Panel");
                Child(panel, "Label", typeof(UILabel));
                Child(panel, "vs set info");
                Child(panel, "Player", typeof(GolfPlayerInfo));
                Child(panel, "Enemy", typeof(GolfPlayerInfo));
            });
            HudPart("ReplayBattle/Replay Battle Hole Set Info", typeof(ReplayBattleHoleSetInfo)).Add(part =>
                Path(part, "Top Anchor/Top Panel/Hole Set Name Root/Label Hole Set Name", typeof(UILabel)));
            HudPart("Hole Set Start Info UI/Replay Battle Hole Set Start Info UI", typeof(ReplayBattleHoleSetStartInfoUI)).Add(part => Child(part, "Title", typeof(HoleSetStartTitle)));
            HudPart("Replay Battle Hole Set Result UI/Issue Result UI", typeof(ReplayBattleIssue));
            HudPart("Replay Battle Hole Set Result UI/Rank Result UI", typeof(ReplayBattleRankResult));
            HudPart("Replay Battle Hole Set Result UI/Prize Result UI", typeof(ReplayBattlePrize));

            // The hole result's button goes on (OnClickNext) and shows where it goes.
            Decorate(HudPath + "2DParts/Replay Battle Hole Result UI/Replay Battle Hole Result UI", part =>
            {
                Transform button = MessageButton(part.transform, "Next Button", part, "OnClickNext");
                Set(part.GetComponent<ReplayBattleHoleResultUI>(), "nextButtonLabel", Child(button, "Label", typeof(UILabel)).GetComponent<UILabel>());
            });
            // The battle result's home button goes back to the main menu.
            Decorate("UIs/HeaderUI/Result Home Button Anchor", anchor =>
            {
                StaticCallButton(anchor.transform, "Home Button", "Eagle.SceneSelector.LoadMainMenu");
            });
        }
    }
}
