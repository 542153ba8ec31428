using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>The replay battle: the hole-set choice with its list of set buttons, and the matching.</summary>
        static partial void FillReplayBattle()
        {
            Engine.Scenes["ReplayHoleSetSelect"] = () =>
            {
                GameObject camera = SceneUI();
                ReplayHoleSetSelectController select = new GameObject("ReplayHoleSetSelect", typeof(ReplayHoleSetSelectController)).GetComponent<ReplayHoleSetSelectController>();
                Set(select, "grid", Child(camera.transform, "Hole Set Grid", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(select, "holeSetButtonPrefab", Resources.Load("UIs/ReplayHoleSetSelect/Hole Set Button"));
            };
            Prefab("UIs/ReplayHoleSetSelect/Hole Set Button", () =>
            {
                GameObject button = Widget("Hole Set Button", typeof(UIButton));
                Child(button.transform, "Label", typeof(UILabel));
                return button;
            });
            Engine.Scenes["ReplayBattleMatching"] = () =>
            {
                SceneUI();
                new GameObject("ReplayBattleMatching", typeof(ReplayBattleMatchingController));
            };
        }
    }
}
