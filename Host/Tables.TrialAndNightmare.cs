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
            Decorate("UIs/MainMenuHUD/Main Menu HUD", hud =>
            {
                Transform camera = hud.transform.GetChild(0);
                MenuButton(camera, "Golf Play Menu/Trial Button", 12);
                MenuButton(camera, "Golf Play Menu/Nightmare Button", 13);
                StaticCallButton(camera, "Golf Play Menu/Trial Button", "Eagle.SceneSelector.LoadTrial");
                StaticCallButton(camera, "Golf Play Menu/Nightmare Button", "Eagle.SceneSelector.LoadNightmare");
            });

            Engine.Scenes["Trial"] = () => TrialScene(false);
            Engine.Scenes["TrialEvent"] = () => TrialScene(true);
            Prefab("UIs/Trial/Trial Stage Button", () => ListButton("Trial Stage Button", "Clear", "Stage Label", "Hole Label", "Trophy Label"));

            Engine.Scenes["Nightmare"] = () =>
            {
                GameObject camera = SceneUI();
                NightmareController controller = new GameObject("Nightmare").AddComponent<NightmareController>();
                Set(controller, "stageGrid", Child(camera.transform, "Stage List", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(controller, "stageButtonPrefab", Resources.Load("UIs/Nightmare/Nightmare Stage Button"));
                MessageButton(camera.transform, "Back Button", controller.gameObject, "OnClickBackButton");
            };
            Prefab("UIs/Nightmare/Nightmare Stage Button", () => ListButton("Nightmare Stage Button", null, "Stage Label", "Limit Label", "Best Label"));
            Engine.Scenes["NightmareBreak"] = () =>
            {
                SceneUI();
                new GameObject("NightmareBreak", typeof(NightmareBreakController));
            };

            // The course HUD's parts of the trial and nightmare modes.
            HudPart("Play Menu UI/Trial Stage Menu Anchor", typeof(PlayMenu));
            HudPart("Trial Stage Objective List UI", typeof(TrialStageObjectiveListUI));
            Decorate("UIs/GolfCourse/Trial Stage Objective", row =>
            {
                Set(row.GetComponent<TrialStageObjectiveUI>(), "playPointFormat", "{0}pp");
                Set(row.GetComponent<TrialStageObjectiveUI>(), "ringFormat", "{0}/{1}");
            });
            HudPart("Hole Set Start Info UI/Trial Stage Hole Set Start Info UI").Add(part => Child(part, "Title", typeof(HoleSetStartTitle)));
            HudPart("Hole Set Start Info UI/Nightmare Hole wipe Info UI", typeof(HoleWipeUI));
            HudPart("Hole Set Start Info UI/Nightmare Hole Set Start Info UI").Add(part => Child(part, "Title", typeof(HoleSetStartTitle)));
            HudPart("Nightmare/Nightmare Title");
            HudPart("Nightmare/Nightmare Stage Count").Add(part =>
            {
                Child(part, "Stage Count", typeof(NightmareStageCount));
                Child(part, "Stroke Count", typeof(NightmareStrokeCount));
            });
            TrialStageResultHud();
            NightmareResultHud();

            // The ring set a trial stage names, in the course of its hole.
            foreach (TRIAL_STAGE_DATA stage in TrialStageTable.Load().All().Concat(TrialEventStageTable.Load().All()))
            {
                if (stage.GetClearHoleRingName().Length > 0)
                {
                    HOLE_DATA hole = HoleTable.Load().Get(stage.master_hole_code);
                    Prefab(hole.scenePath + "/" + stage.GetClearHoleRingName(), () => HoleRings(hole.distance * 0.9144f));
                }
            }
        }

        /// <summary>The rings' radius, in metres.</summary>
        public const float HoleRingRadius = 6f;

        /// <summary>
        /// A ring set: HoleRingRoot with a ring at a third and at two thirds of the way from the tee to the
        /// cup (length along +Z), each where a ball flying to the cup passes (a flight whose top is a tenth
        /// of its length high), a trigger of HoleRingRadius.
        /// </summary>
        static GameObject HoleRings(float length)
        {
            GameObject root = new GameObject("HoleRingRoot", typeof(HoleRingRoot));
            foreach (float way in new[] { 1f / 3f, 2f / 3f })
            {
                Transform ring = Child(root.transform, "HoleRing", typeof(SphereCollider), typeof(HoleRing));
                ring.position = new Vector3(0f, 0.4f * length * way * (1f - way), length * way);
                ring.GetComponent<SphereCollider>().radius = HoleRingRadius;
                ring.GetComponent<SphereCollider>().isTrigger = true;
            }
            return root;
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
                MessageButton(ui, "Screen Button", ui.gameObject, "OnClickScreen");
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
            Set(controller, "eventButton", MessageButton(camera.transform, "Event Button", controller.gameObject, "OnClickEventButton").gameObject);
            MessageButton(camera.transform, "Back Button", controller.gameObject, "OnClickBackButton");
        }
    }
}
