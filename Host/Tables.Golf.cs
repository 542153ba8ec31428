using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Golf: the hole select, and the course scene with every prefab its loader, controller and HUD ask for.
    /// The "GolfCourse" scene and the course prefabs serve every game mode (single play, replay battle,
    /// trial, nightmare, realtime); a mode adds only the HUD parts of its own.
    /// </summary>
    public static partial class Tables
    {
        /// <summary>The course's ground, which the ball collides with and the game's rays look for.</summary>
        public const string GroundLayer = "Ground";

        /// <summary>Water, which the ball passes (a hazard ends the shot).</summary>
        public const string WaterLayer = "Water";

        /// <summary>The HUD parts' folder (GolfCourseHUD's basePath).</summary>
        public const string HudPath = "UIs/GolfCourseHUD/";

        /// <summary>The debug HUD parts' folder (GolfCourseDebugHUD's basePath).</summary>
        public const string DebugHudPath = "UIs/GolfCourseDebugHUD/";

        /// <summary>A golf ball's radius, in metres (course units).</summary>
        public const float BallRadius = 0.02135f;

        /// <summary>Half the width of the cup (108 mm across) and its depth.</summary>
        public const float CupHalfWidth = 0.054f;
        public const float CupDepth = 0.1f;

        /// <summary>Half the size of a placeholder green (square) around its cup.</summary>
        public const float GreenHalfSize = 15f;

        static partial void FillGolf()
        {
            HoleSelectScene();
            Engine.Scenes["GolfCourse"] = GolfCourseScene;
            GolfCourseObjects();
            GolfCourseHud();
            GolfCourseDebugHud();
            foreach (HOLE_DATA hole in HoleTable.Load().All())
            {
                Course(hole);
            }
        }

        /// <summary>The hole select: its controller lists the hole buttons in a grid.</summary>
        static void HoleSelectScene()
        {
            Engine.Scenes["HoleSelect"] = () => Child(SceneUI().transform, "Hole Select", typeof(HoleSelectController));
            Prefab("UIs/HoleSelect/Hole Button", () => ListButton("Hole Button", null, "Label"));
            Engine.SceneValues[typeof(HoleSelectController)] = c => Set(c, "holeButtonPrefab", Resources.Load<UIButton>("UIs/HoleSelect/Hole Button"));
        }

        /// <summary>
        /// The course scene of every mode: the scene's UI root and the "Controller", whose loader builds the
        /// course from the hole shared by SceneSelector and enables the controller (GolfCourseController)
        /// once everything is in place.
        /// </summary>
        public static void GolfCourseScene()
        {
            SceneUI();
            GameObject controller = new GameObject("Controller", typeof(GolfCourseController), typeof(GolfCourseLoader));
            controller.GetComponent<GolfCourseController>().enabled = false;
        }

        /// <summary>The course's objects under "GolfCourseObjects/": cameras, ball, avatar, recorders, markers, effects.</summary>
        static void GolfCourseObjects()
        {
            Prefab("GolfCourseObjects/CameraRoot", () =>
            {
                GameObject root = new GameObject("CameraRoot", typeof(CameraSelector));
                CameraSelector selector = root.GetComponent<CameraSelector>();
                foreach (string field in new[] { "appearanceCamera", "addressCamera", "puttingCamera" })
                {
                    Transform camera = Child(root.transform, field, typeof(Camera));
                    camera.tag = "MainCamera";
                    Set(selector, field, camera.GetComponent<Camera>());
                }
                return root;
            });
            Prefab("GolfCourseObjects/GolfBall", GolfBall);
            Prefab("GolfCourseObjects/Avatar", () => new GameObject("Avatar", typeof(AvatarModel), typeof(AvatarAnimation)));
            Prefab("GolfCourseObjects/ShotRecorder", () => new GameObject("ShotRecorder", typeof(ShotRecorder)));
            Prefab("GolfCourseObjects/ShotRecordPlayer", () => new GameObject("ShotRecordPlayer", typeof(ShotRecordPlayer)));
            foreach (string grid in new[] { "HeightGridLine", "HeightGridLineOnGreen", "HeightGridLineApproach" })
            {
                string name = grid;
                Prefab("GolfCourseObjects/" + name, () => new GameObject(name, typeof(HeightGridController)));
            }
            Prefab("GolfCourseObjects/CupPositionMarker", () => new GameObject("CupPositionMarker", typeof(CupPositionMarker)));
            Prefab("GolfCourseObjects/OneShotEffect", () => new GameObject("OneShotEffect", typeof(OneShotEffect)));
            Prefab("GolfCourseObjects/SkillEffect", () => new GameObject("SkillEffect", typeof(SkillEffect)));
            Prefab("GolfCourseObjects/GolfCourseResultEffect", () => new GameObject("GolfCourseResultEffect", typeof(GolfCourseResultEffect)));
            Prefab("Shadows/CircleShadow", () => new GameObject("CircleShadow", typeof(MeshRenderer)));
            // The club set: one GolfClubParam asset for each club.
            foreach (GolfClubEnum club in Enum.GetValues(typeof(GolfClubEnum)))
            {
                GolfClubEnum value = club;
                Engine.Prefabs["GolfClubParams/" + club] = () =>
                {
                    GolfClubParam param = ScriptableObject.CreateInstance<GolfClubParam>();
                    param.name = value.ToString();
                    Set(param, "club", value);
                    return param;
                };
            }
        }

        /// <summary>
        /// The ball: a sphere of BallRadius on the "GolfBall" layer with the drags and sleep thresholds a
        /// scene would set. In the air it keeps its speed (the launch is worked out without air drag); on the
        /// ground it rolls out, on the green with GolfEngine.PuttRollDrag; below the force-sleep speeds it is
        /// braked to rest. One Ball asset for each BallKind.
        /// </summary>
        static GameObject GolfBall()
        {
            GameObject ball = new GameObject("GolfBall", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshFilter), typeof(MeshRenderer),
                typeof(TrailRenderer), typeof(BallChanger), typeof(BallBehaviour), typeof(CircleShadow), typeof(GolfBallEffect));
            ball.layer = LayerMask.NameToLayer("GolfBall");
            ball.GetComponent<SphereCollider>().radius = BallRadius;
            ball.GetComponent<TrailRenderer>().enabled = false;
            Rigidbody body = ball.GetComponent<Rigidbody>();
            body.mass = 0.0459f;
            BallChanger changer = ball.GetComponent<BallChanger>();
            Set(changer, "sphereCollider", ball.GetComponent<SphereCollider>());
            Set(changer, "rb", body);
            Set(changer, "meshFilter", ball.GetComponent<MeshFilter>());
            Set(changer, "meshRenderer", ball.GetComponent<MeshRenderer>());
            List<Ball> kinds = new List<Ball>();
            foreach (BallKind kind in Enum.GetValues(typeof(BallKind)))
            {
                Ball asset = ScriptableObject.CreateInstance<Ball>();
                asset.name = kind.ToString();
                Set(asset, "mass", body.mass);
                kinds.Add(asset);
            }
            Set(changer, "ballList", kinds);
            BallBehaviour behaviour = ball.GetComponent<BallBehaviour>();
            Set(behaviour, "ballChanger", changer);
            Dictionary<string, float> values = new Dictionary<string, float>
            {
                { "sleepVelocity", 0.05f }, { "sleepAngularVelocity", 3f },
                { "groundDrag", 2f }, { "groundAngularDrag", 2f },
                { "groundDragOnGreen", GolfEngine.PuttRollDrag }, { "groundAngularDragOnGreen", GolfEngine.PuttRollDrag },
                { "enterGreenDrag", GolfEngine.PuttRollDrag }, { "enterGreenAngularDrag", GolfEngine.PuttRollDrag },
                { "waterDrag", 5f }, { "waterAngularDrag", 5f },
                { "forceSleepVelocity", 0.3f }, { "forceSleepVelocityOnGreen", 0.05f },
                { "forceSleepDrag", 20f }, { "forceSleepAngularDrag", 20f },
                { "forceSleepDragOnGreen", 20f }, { "forceSleepAngularDragOnGreen", 20f },
            };
            foreach (KeyValuePair<string, float> value in values)
            {
                Set(behaviour, value.Key, value.Value);
            }
            return ball;
        }

        /// <summary>
        /// The course of a hole, under its scenePath (what the hole's asset bundle holds): "GolfCourse", a flat
        /// placeholder built from ground boxes named as the GroundType they are (GolfCourse tells them by
        /// name), running along +Z from the tee at the origin to the cup at the hole's distance; its green
        /// "Greens/Green01" with the cup; an empty "ShotPath" (the cup is aimed at), "ResultDirect" beside the
        /// green, the mini map and a "HoleRingRoot" without rings.
        /// </summary>
        public static void Course(HOLE_DATA hole)
        {
            string path = hole.scenePath + "/";
            float length = hole.distance * 0.9144f;
            Prefab(path + "GolfCourse", () => CourseGround(length));
            Prefab(path + "Greens/Green01", () => Green(new Vector3(0f, 0f, length)));
            Prefab(path + "ShotPath", () => new GameObject("ShotPath"));
            Prefab(path + "ResultDirect", () =>
            {
                GameObject result = new GameObject("ResultDirect");
                result.transform.position = new Vector3(GreenHalfSize + 5f, 0f, length);
                return result;
            });
            Prefab(path + "HoleMiniMap", () => Widget("HoleMiniMap", typeof(HoleMiniMap)));
            Prefab(path + "HoleRingRoot", () => new GameObject("HoleRingRoot", typeof(HoleRingRoot)));
        }

        /// <summary>
        /// Out of bounds all around, a metre lower than the course; the tee; the fairway up to the green;
        /// rough on both sides and behind the green, with a bunker left of the green; a water hazard right of
        /// the rough halfway down. Every surface but the water lies at y = 0.
        /// </summary>
        static GameObject CourseGround(float length)
        {
            GameObject course = new GameObject("GolfCourse", typeof(GolfCourse));
            Set(course.GetComponent<GolfCourse>(), "teePosition", Child(course.transform, "TeePosition"));
            float greenFront = length - GreenHalfSize, greenBack = length + GreenHalfSize;
            Ground(course.transform, "OutOfBound", -150f, 150f, -60f, greenBack + 80f, -1f);
            Ground(course.transform, "Tee", -5f, 5f, -5f, 5f);
            Ground(course.transform, "Fairway", -15f, 15f, 5f, greenFront);
            Ground(course.transform, "Rough", 15f, 40f, 5f, greenBack + 40f);
            Ground(course.transform, "Rough", -40f, -15f, 5f, greenFront - 5f);
            Ground(course.transform, "Rough", -40f, -30f, greenFront - 5f, greenBack - 10f);
            Ground(course.transform, "Bunker", -30f, -15f, greenFront - 5f, greenBack - 10f);
            Ground(course.transform, "Rough", -40f, -15f, greenBack - 10f, greenBack + 40f);
            Ground(course.transform, "Rough", -15f, 15f, greenBack, greenBack + 40f);
            Transform water = Box(course.transform, "WaterHazard", 40f, 70f, length * 0.3f, length * 0.6f, -0.5f, 0.3f);
            water.gameObject.layer = LayerMask.NameToLayer(WaterLayer);
            water.GetComponent<BoxCollider>().isTrigger = true;
            return course;
        }

        /// <summary>
        /// A green around the cup at cupPosition: four "Green" boxes leaving the cup's square open, and the
        /// "Cup" (the green's child the course finds) at the cup's centre on the surface, whose collider is the
        /// cup's floor CupDepth below.
        /// </summary>
        static GameObject Green(Vector3 cupPosition)
        {
            GameObject green = new GameObject("Green01");
            float x = cupPosition.x, z = cupPosition.z, h = CupHalfWidth, g = GreenHalfSize;
            Ground(green.transform, "Green", x - g, x + g, z + h, z + g);
            Ground(green.transform, "Green", x - g, x + g, z - g, z - h);
            Ground(green.transform, "Green", x - g, x - h, z - h, z + h);
            Ground(green.transform, "Green", x + h, x + g, z - h, z + h);
            Transform cup = Child(green.transform, "Cup", typeof(BoxCollider));
            cup.gameObject.layer = LayerMask.NameToLayer(GroundLayer);
            cup.position = cupPosition;
            BoxCollider floor = cup.GetComponent<BoxCollider>();
            floor.center = new Vector3(0f, -CupDepth - 0.5f, 0f);
            floor.size = new Vector3(2f * h, 1f, 2f * h);
            return green;
        }

        /// <summary>A ground box one metre deep whose top lies at top, over x and z.</summary>
        static Transform Ground(Transform parent, string name, float x0, float x1, float z0, float z1, float top = 0f)
        {
            return Box(parent, name, x0, x1, z0, z1, top - 1f, top);
        }

        static Transform Box(Transform parent, string name, float x0, float x1, float z0, float z1, float y0, float y1)
        {
            Transform box = Child(parent, name, typeof(BoxCollider));
            box.gameObject.layer = LayerMask.NameToLayer(GroundLayer);
            box.position = new Vector3((x0 + x1) * 0.5f, (y0 + y1) * 0.5f, (z0 + z1) * 0.5f);
            box.GetComponent<BoxCollider>().size = new Vector3(x1 - x0, y1 - y0, z1 - z0);
            return box;
        }

        /// <summary>
        /// The course HUD: a UI root with the "2D UI Objects/2D UI Camera" and "3D UI Objects/3D UI Camera"
        /// that GolfCourseHUD loads its parts under, and the parts of single play (and those every mode
        /// loads). A part is a root with the components the HUD looks up; their fields get placeholder
        /// widgets, and the children that the parts find by path are made here.
        /// </summary>
        static void GolfCourseHud()
        {
            Prefab(HudPath + "GolfCourseHUD", () => UiObjects("GolfCourseHUD", typeof(GolfCourseHUD)));
            HudPart("Screen Touch UI", typeof(UIParts), typeof(ScreenTouchPanel));
            HudPart("Club Select UI", typeof(UIParts), typeof(ClubSelector));
            HudPart("Club Table UI", typeof(ClubTableUI)).Add(ScrollTable);
            Prefab(HudPath + "2DParts/Club Select Button", () => Widget("Club Select Button", typeof(ClubSelectButton), typeof(UIButton)));
            Engine.SceneValues[typeof(ClubTableUI)] = c => Set(c, "clubSelectButtonPrefab", Resources.Load(HudPath + "2DParts/Club Select Button"));
            HudPart("Curve Type Select UI", typeof(UIParts), typeof(CurveTypeSelector)).Add(part =>
            {
                Transform button = Child(part, "Select Button", typeof(UIButton), typeof(CurveTypeSelectButton));
                Set(part.GetComponent<CurveTypeSelector>(), "SelectButton", button.GetComponent<UIButton>());
                Set(part.GetComponent<CurveTypeSelector>(), "iconObject", Child(button, "Icon", typeof(UISprite)).gameObject);
            });
            HudPart("Curve Type Table UI", typeof(CurveTypeTableUI)).Add(ScrollTable);
            Prefab(HudPath + "2DParts/Curve Type Button", () =>
            {
                GameObject button = Widget("Curve Type Button", typeof(CurveTypeSelectReceiver));
                Child(button.transform, "icon", typeof(UISlicedSprite));
                return button;
            });
            Engine.SceneValues[typeof(CurveTypeTableUI)] = c => Set(c, "curveButtonPrefab", Resources.Load(HudPath + "2DParts/Curve Type Button"));
            HudPart("Skill Select UI", typeof(UIParts), typeof(SkillSelectButton));
            HudPart("Skill Select View", typeof(SkillTableUI));
            Prefab(HudPath + "2DParts/Skill Button", () => Widget("Skill Button", typeof(SkillSelectButton)));
            Engine.SceneValues[typeof(SkillTableUI)] = c => Set(c, "skillButtonPrefab", Resources.Load(HudPath + "2DParts/Skill Button"));
            HudPart("Skill Mp Info UI", typeof(SkillMpInfo));
            HudPart("Shot Gauge UI", typeof(UIParts), typeof(ShotGauge)).Add(part =>
            {
                Transform button = Path(part, "Shot Gauge Button Anchor/Shot Gauge Button Panel/Shot Button");
                Set(part.GetComponent<ShotGauge>(), "shotButton", button.gameObject);
            });
            HudPart("Player Rotation UI", typeof(PlayerRotationUI)).Add(part =>
            {
                // Each button's trigger calls the rotation UI's OnPressXButton / OnReleaseXButton.
                PlayerRotationUI rotation = part.GetComponent<PlayerRotationUI>();
                foreach (string side in new[] { "Up", "Down", "Left", "Right" })
                {
                    Transform button = Child(part, side.ToLowerInvariant() + "Button", typeof(UIEventTrigger));
                    UIEventTrigger trigger = button.GetComponent<UIEventTrigger>();
                    trigger.onPress.Add(new EventDelegate(rotation, "OnPress" + side + "Button"));
                    trigger.onRelease.Add(new EventDelegate(rotation, "OnRelease" + side + "Button"));
                    Set(rotation, button.name, button.gameObject);
                }
                Dictionary<string, float> speeds = new Dictionary<string, float>
                {
                    { "rotateInitialSpeed", 10f }, { "rotateAccelerationSpeed", 20f }, { "rotateMaxSpeed", 45f }, { "landingPointMoveSpeed", 10f },
                };
                foreach (KeyValuePair<string, float> speed in speeds) Set(part.GetComponent<PlayerRotationUI>(), speed.Key, speed.Value);
            });
            HudPart("Land Info UI", typeof(LandInfoUI));
            HudPart("Hole Score Texture UI", typeof(HoleScoreTexture));
            HudPart("Land Form Texture UI", typeof(LandFormTexture));
            HudPart("Shot Result UI", typeof(ShotResultUI));
            HudPart("Shot Distance UI", typeof(DistanceLabel));
            HudPart("Remain Distance UI", typeof(RemainDistanceLabel), typeof(CupDirectionInfo), typeof(CupHeightInfo), typeof(UIAnchor)).Add(part =>
            {
                foreach (string arrow in new[] { "icon_arrow_Right1", "icon_arrow_Right2", "icon_arrow_Left1", "icon_arrow_Left2" })
                {
                    Child(Path(part, "Cup Pos Panel"), arrow, typeof(UISprite));
                }
                Child(Path(part, "Panel"), "Height Label", typeof(UILabel));
                foreach (string arrow in new[] { "icon_Uparrow", "icon_Downarrow", "icon_+-" }) Child(Path(part, "Panel"), arrow, typeof(UISprite));
            });
            HudPart("Play Menu UI/Menu Button Anchor");
            HudPart("Play Menu UI/Menu Anchor", typeof(PlayMenu));
            HudPart("Hole Set Start Info UI/Hole wipe Info UI", typeof(HoleWipeUI));
            Prefab("UIs/HeaderUI/Result Home Button Anchor", () => Widget("Result Home Button Anchor"));
            HudPart("Player Name UI", typeof(PlayerName)).Add(part =>
            {
                foreach (string label in new[] { "Name Label", "Level Label", "Strokes Label" }) Child(Path(part, "Anchor/Panel"), label, typeof(UILabel));
            });
            HudPart("Hole Set Start Info UI/Single Play Hole Set Start Info UI", typeof(SinglePlayHoleSetStartInfoUI)).Add(part => Child(part, "Title", typeof(HoleSetStartTitle)));
            HudPart("Chance Time GolfCourse");
            HudPart("Single Play Result", typeof(SinglePlayResult));
            HudPart("Replay Battle Hole Result UI/Replay Battle Hole Result UI", typeof(ReplayBattleHoleResultUI));
            HudPart("Camera Slider UI", typeof(UIParts), typeof(CameraSliderUI)).Add(part =>
            {
                Transform slider = Child(part, "Slider", typeof(UISlider));
                Transform thumb = Child(slider, "Thumb", typeof(UIButton), typeof(UIEventTrigger));
                Set(part.GetComponent<CameraSliderUI>(), "cameraSlider", slider.GetComponent<UISlider>());
                Set(part.GetComponent<CameraSliderUI>(), "thumbnailEventTrigger", thumb.GetComponent<UIEventTrigger>());
            });
            HudPart("Hole Information UI", typeof(HoleInformationUI));
            HudPart("Realtime/RealtimeBattle Hole Result UI", typeof(RealtimeBattleHoleResultUI));
            HudPart("Shot Type UI", typeof(ShotTypeUI));
            HudPart("Wind UI", typeof(WindParameter));
            HudPart("Lie UI", typeof(LieUI));
            HudPart("Ball Spin UI", typeof(UIParts), typeof(BallSpin), typeof(BoxCollider)).Add(part =>
            {
                foreach (string child in new[] { "GolfBall", "light" }) Child(part, child);
                foreach (string label in new[] { "SpinStatus", "MaxSpin Label" }) Child(part, label, typeof(UILabel));
                Child(part, "Direction_arrow", typeof(MeshRenderer));
                // One arrow colour and one spin effect from the first step of spin power.
                SpinColorList color = new SpinColorList();
                Set(color, "arrowColor", Color.white);
                SpinEffect effect = new SpinEffect();
                Set(effect, "spinPower", 1);
                Set(effect, "effectPrefab", Resources.Load(HudPath + "2DParts/Spin Effect"));
                Set(part.GetComponent<BallSpin>(), "colorList", new[] { color });
                Set(part.GetComponent<BallSpin>(), "spinEffect", new[] { effect });
            });
            HudPart("Pp Board", typeof(UIAnchor), typeof(PlayPointDirector));
            Prefab(HudPath + "2DParts/Play Point Label", () => Widget("Play Point Label", typeof(PlayPointLabel)));
            Engine.SceneValues[typeof(PlayPointDirector)] = c => Set(c, "playPointLabelPrefab", Resources.Load(HudPath + "2DParts/Play Point Label"));
            HudPart("Skill Cutin UI", typeof(SkillCutInUI));
        }

        /// <summary>The debug HUD (created by GolfCourseLoader's debug hook) and its parts.</summary>
        static void GolfCourseDebugHud()
        {
            Prefab(DebugHudPath + "GolfCourseDebugHUD", () => UiObjects("GolfCourseDebugHUD", typeof(GolfCourseDebugHUD)));
            Part(DebugHudPath + "2DParts/", "Debug Menu Button UI", typeof(DebugMenuButton)).Add(part =>
            {
                Transform popup = Child(part, "Popup List", typeof(UIPopupList));
                Child(popup, "Label", typeof(UILabel));
                Set(popup.GetComponent<UIPopupList>(), "mSelectedItem", "Game Play");
                Set(part.GetComponent<DebugMenuButton>(), "popupList", popup.GetComponent<UIPopupList>());
            });
            Part(DebugHudPath + "2DParts/", "Debug Status UI");
            Part(DebugHudPath + "2DParts/", "Debug Value Select UI").Add(part => Child(part, "Value Button", typeof(DebugSettingButton), typeof(BoxCollider)));
            // The buttons send their message to the debug HUD, which sets itself as their target.
            Dictionary<string, string> buttons = new Dictionary<string, string>
            {
                { "Retry Button UI", "RevertPosition" }, { "Nice Shot Button UI", "OnNiceShot" }, { "Move Button UI", "OnMoveButtonPress" },
            };
            foreach (KeyValuePair<string, string> button in buttons)
            {
                string function = button.Value;
                Part(DebugHudPath + "2DParts/", button.Key, typeof(UIButtonMessage)).Add(part => part.GetComponent<UIButtonMessage>().functionName = function);
            }
            Part(DebugHudPath + "2DParts/", "Ball Status UI");
            Part(DebugHudPath + "2DParts/", "Gimmick Debug UI", typeof(GimmickDebugUI));
        }

        /// <summary>A HUD object: a UI root with a 2D and a 3D UI camera under "2D UI Objects" and "3D UI Objects".</summary>
        static GameObject UiObjects(string name, Type component)
        {
            GameObject root = Widget(name, typeof(UIRoot), component);
            foreach (string dimension in new[] { "2D", "3D" })
            {
                Transform camera = Path(root.transform, dimension + " UI Objects/" + dimension + " UI Camera");
                camera.gameObject.AddComponent<Camera>().cullingMask = 1 << root.layer;
                camera.gameObject.AddComponent<UICamera>();
            }
            return root;
        }

        /// <summary>A scroll table: a scroll view with its spring and the grid the buttons are centred on.</summary>
        static void ScrollTable(Transform part)
        {
            Transform view = Child(part, "Scroll View", typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
            view.GetComponent<SpringPanel>().enabled = false;
            Transform grid = Child(view, "Grid", typeof(UIGrid), typeof(UICenterOnChild));
            grid.GetComponent<UIGrid>().cellWidth = 100f;
        }

        static PartBuilder HudPart(string name, params Type[] components)
        {
            return Part(HudPath + "2DParts/", name, components);
        }

        /// <summary>A UI part's prefab at folder + name: a widget named as the part's last name with the
        /// components; Add gives it children.</summary>
        static PartBuilder Part(string folder, string name, params Type[] components)
        {
            string widget = name.Substring(name.LastIndexOf('/') + 1);
            Prefab(folder + name, () => Widget(widget, components));
            return new PartBuilder(folder + name);
        }

        sealed class PartBuilder
        {
            readonly string path;

            public PartBuilder(string path)
            {
                this.path = path;
            }

            public void Add(Action<Transform> build)
            {
                Decorate(path, part => build(part.transform));
            }
        }
    }
}
