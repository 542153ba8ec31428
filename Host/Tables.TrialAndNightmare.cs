using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>The trial and nightmare stages: the main menu's buttons to them, their stage lists, the
        /// nightmare break prompt.</summary>
        static partial void FillTrialAndNightmare()
        {
            // The Golf Play Menu's Trial and Nightmare buttons load their scenes.
            Func<UnityEngine.Object> mainMenuHud = Engine.Prefabs["UIs/MainMenuHUD/Main Menu HUD"];
            Prefab("UIs/MainMenuHUD/Main Menu HUD", () =>
            {
                GameObject hud = (GameObject)mainMenuHud();
                Transform camera = hud.transform.GetChild(0);
                MenuButton(camera, "Golf Play Menu/Trial Button", 12);
                MenuButton(camera, "Golf Play Menu/Nightmare Button", 13);
                EventDelegate.Add(camera.Find("Golf Play Menu/Trial Button").GetComponent<UIButton>().onClick, Eagle.SceneSelector.LoadTrial);
                EventDelegate.Add(camera.Find("Golf Play Menu/Nightmare Button").GetComponent<UIButton>().onClick, Eagle.SceneSelector.LoadNightmare);
                return hud;
            });

            Engine.Scenes["Trial"] = () => TrialScene(false);
            Engine.Scenes["TrialEvent"] = () => TrialScene(true);
            Prefab("UIs/Trial/Trial Stage Button", () => StageButton("Trial Stage Button", "Clear", "Stage Label", "Hole Label", "Trophy Label"));

            Engine.Scenes["Nightmare"] = () =>
            {
                GameObject camera = SceneUI();
                NightmareController controller = new GameObject("Nightmare").AddComponent<NightmareController>();
                Set(controller, "stageGrid", Child(camera.transform, "Stage List", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(controller, "stageButtonPrefab", Resources.Load("UIs/Nightmare/Nightmare Stage Button"));
                SceneButton(camera.transform, "Back Button", controller.gameObject, "OnClickBackButton");
            };
            Prefab("UIs/Nightmare/Nightmare Stage Button", () => StageButton("Nightmare Stage Button", null, "Stage Label", "Limit Label", "Best Label"));
            Engine.Scenes["NightmareBreak"] = () =>
            {
                SceneUI();
                new GameObject("NightmareBreak", typeof(NightmareBreakController));
            };

            TrialStageResultHud();
            NightmareResultHud();
        }

        /// <summary>
        /// The trial stage's result sequence: a UI root whose 2D camera shows one screen after another, each
        /// with its next button (a UIButtonMessage the HUD points at itself).
        /// </summary>
        static void TrialStageResultHud()
        {
            const string folder = "UIs/GolfCourseHUD/TrialStageResult/";
            Prefab("UIs/GolfCourseHUD/TrialStageResultHUD", () =>
            {
                GameObject root = UIRoot("TrialStageResultHUD", typeof(TrialStageResultHUD));
                TrialStageResultHUD hud = root.GetComponent<TrialStageResultHUD>();
                Set(hud, "ui2dCamera", root.GetComponentInChildren<UICamera>());
                Set(hud, "nextScreenButtonPrefab", Resources.Load(folder + "Next Screen Button"));
                Set(hud, "characterExperiencePrefab", Resources.Load(folder + "Character Experience"));
                Set(hud, "trialStageResultPrefab", Resources.Load(folder + "Trial Stage Result"));
                Set(hud, "trialStageResultTrophyPrefab", Resources.Load(folder + "Trial Stage Result Trophy"));
                Set(hud, "trialStageResultItemPrefab", Resources.Load(folder + "Trial Stage Result Item"));
                Set(hud, "tiralStageResultRankingPrefab", Resources.Load(folder + "Trial Stage Result Ranking"));
                return root;
            });
            Prefab(folder + "Next Screen Button", () => Widget("Next Screen Button", typeof(UIButton), typeof(UIButtonMessage)));
            Prefab(folder + "Character Experience", () => Widget("Character Experience", typeof(SinglePlayResultExperience)));
            Prefab(folder + "Trial Stage Result", () => Widget("Trial Stage Result", typeof(TrialStageResult)));
            Prefab(folder + "Trial Stage Result Trophy", () =>
            {
                GameObject screen = Widget("Trial Stage Result Trophy", typeof(TrialStageResultTrophy));
                TrialStageResultTrophy trophy = screen.GetComponent<TrialStageResultTrophy>();
                Set(trophy, "trophies", Enumerable.Range(1, 3).Select(i => Child(screen.transform, "Trophy" + i, typeof(UISprite)).gameObject).ToList());
                Set(trophy, "newMarks", Enumerable.Range(1, 3).Select(i => Child(screen.transform, "New" + i, typeof(UISprite)).gameObject).ToList());
                return screen;
            });
            Prefab(folder + "Trial Stage Result Item", () => Widget("Trial Stage Result Item", typeof(TrialStageResultItem)));
            Prefab(folder + "Trial Stage Result Ranking", () => Widget("Trial Stage Result Ranking", typeof(TrialStageResultRankingHUD)));
        }

        /// <summary>The nightmare hole's result: its UI, which a tap on its screen button closes.</summary>
        static void NightmareResultHud()
        {
            Prefab("UIs/GolfCourseHUD/NightmareResultHUD", () =>
            {
                GameObject root = UIRoot("NightmareResultHUD", typeof(NightmareResultHUD));
                Transform ui = Child(root.transform.GetChild(0), "Result UI", typeof(NightmareResultUI));
                Set(root.GetComponent<NightmareResultHUD>(), "resultUI", ui.GetComponent<NightmareResultUI>());
                SceneButton(ui, "Screen Button", ui.gameObject, "OnClickScreen");
                return root;
            });
        }

        /// <summary>The Trial (or TrialEvent) scene: its stage list, the event button and the back button.</summary>
        static void TrialScene(bool isTrialEvent)
        {
            GameObject camera = SceneUI();
            TrialController controller = new GameObject(isTrialEvent ? "TrialEvent" : "Trial").AddComponent<TrialController>();
            Set(controller, "isTrialEvent", isTrialEvent);
            Set(controller, "stageGrid", Child(camera.transform, "Stage List", typeof(UIGrid)).GetComponent<UIGrid>());
            Set(controller, "stageButtonPrefab", Resources.Load("UIs/Trial/Trial Stage Button"));
            Set(controller, "eventButton", SceneButton(camera.transform, "Event Button", controller.gameObject, "OnClickEventButton"));
            SceneButton(camera.transform, "Back Button", controller.gameObject, "OnClickBackButton");
        }

        /// <summary>A stage list's button: its labels, and a mark shown or not (when named).</summary>
        static GameObject StageButton(string name, string mark, params string[] labels)
        {
            GameObject button = Widget(name, typeof(UIButton));
            foreach (string label in labels) Child(button.transform, label, typeof(UILabel));
            if (mark != null) Child(button.transform, mark, typeof(UISprite));
            return button;
        }

        /// <summary>A button of a scene that sends its message to the target, as a UIButtonMessage does.</summary>
        static GameObject SceneButton(Transform parent, string name, GameObject target, string functionName)
        {
            UIButtonMessage message = Child(parent, name, typeof(UIButton), typeof(UIButtonMessage)).GetComponent<UIButtonMessage>();
            message.target = target;
            message.functionName = functionName;
            return message.gameObject;
        }
    }
}
