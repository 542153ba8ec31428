/*
 * Builds every runtime piece of a golf course scene when the object starts, then hands control to
 * the GolfCourseController on the same object. Start runs as a coroutine: the engine and camera
 * come first, then it waits in LoadAssets until the course has been instantiated and both music
 * tracks report loaded. Only after that does it create the recorder, record player, grid, cup
 * marker, HUD, gimmicks, effects and debug HUD. Each loader writes its result into a controller
 * property, and later steps rely on earlier ones; for example, the height grid needs the camera
 * and the skill effect needs the HUD.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxreLix.Network;

public class GolfCourseLoader : MonoBehaviour
{
    private CharacterHoleInfo characterHoleInfo;
    private GolfCourseController controller;

    private IEnumerator Start()
    {
        // Hole data from the shared object store supplies the course code and scene path used by
        // the loads below.
        this.characterHoleInfo = Eagle.SharedObjectManager.Get<CharacterHoleInfo>();
        this.controller = GetComponent<GolfCourseController>();

        LoadGolfEngine();
        // The camera must exist before assets load, because the asset callback writes
        // CoursePathCameraAnimation onto CameraRoot.
        LoadCameraRoot();

        // Nothing below runs until the course and both tracks are ready.
        yield return StartCoroutine(this.LoadAssets());

        LoadShotRecorder();
        LoadShotRecordPlayer();
        LoadGolfCourseObjects();
        LoadGolfCourseHUD();
        LoadGimmick();
        LoadOneShotEffect();
        LoadSkillEffect();
        LoadGolfCourseResultEffect();
        LoadGolfCourseDebugHUD();

        // The HUD starts hidden, and the controller is switched on only after every property above
        // has been filled in.
        this.controller.GolfCourseHUD.HideGUI();
        this.controller.enabled = true;
    }

    private IEnumerator LoadAssets()
    {
        // The course track is picked by course code; both tracks begin loading here and are polled
        // below.
        var bgm = Sounds.BGM.GolfCourse(this.characterHoleInfo.GetHoleData().master_course_code);
        bgm.Load();
        var greenChanceBGM = Sounds.BGM.GreenChance;
        greenChanceBGM.Load();

        LoadGolfCourseAssets();

        Eagle.SceneSelector.ActivateProgressBar();
        // Polls once per frame; controller.GolfCourse being set is the only sign that the
        // asynchronous course load has finished.
        while (this.controller.GolfCourse == null || bgm.IsLoaded == false || greenChanceBGM.IsLoaded == false)
        {
            yield return null;
        }
        this.controller.GolfCourseBGM = bgm;
        this.controller.GreenChanceBGM = greenChanceBGM;
    }

    private void LoadGolfCourseAssets()
    {
        // The texture path is derived from the scene path, and both are requested in a single
        // batch.
        var assetPath = this.characterHoleInfo.GetHoleData().scenePath;
        var texturePath = AssetFileHelper.GetCourseTexturePath(assetPath);

        AssetLoader.LoadAsync(new string[] { assetPath, texturePath }, AssetKind.GolfCourses, (List<LoadObject> loadObjects) =>
        {
            foreach (var obj in loadObjects)
            {
                // Any entry reporting an error throws, which aborts the callback for the whole
                // batch.
                if (string.IsNullOrEmpty(obj.ErrorMsg) == false)
                {
                    throw new System.Exception("[ASSETS] Load GolfCourse failed. " + obj.AssetPath);
                }

                // Only entries whose path contains the scene path are unpacked for prefabs, camera
                // clip and minimap.
                if (obj.AssetPath.Contains(assetPath))
                {
                    // The green number is randomized first and then formatted as two digits, e.g.
                    // 3 gives "Greens/Green03".
                    GolfCourse.RandomizeGreenNumber();
                    var greenPath = "Greens/Green" + GolfCourse.GreenNumber.ToString("D2");

                    var green = obj.GetAsset<GameObject>(greenPath);
                    var shotPath = obj.GetAsset<GameObject>("ShotPath");
                    var golfCourse = obj.GetAsset<GameObject>("GolfCourse");
                    var resultDirect = obj.GetAsset<GameObject>("ResultDirect");

                    this.controller.CameraRoot.CoursePathCameraAnimation = obj.GetAsset<AnimationClip>("CoursePathCamera");
                    this.controller.HoleMiniMapPrefab = obj.GetAsset<GameObject>("HoleMiniMap");

                    // Assigning GolfCourse here is what releases the wait loop in LoadAssets.
                    this.controller.GolfCourse = (Instantiate(golfCourse) as GameObject).GetComponent<GolfCourse>();
                    this.controller.GolfCourse.Setup(green, shotPath);
                    this.controller.GolfCourse.SetupResultDirect(resultDirect);

                    // Rings exist only in single play (a fixed prefab) and in trial stages whose
                    // stage names a ring prefab; other modes, or an empty name, leave HoleRingRoot
                    // unset.
                    GameObject holeRingRootPrefab = null;
                    if (Eagle.GameMode.IsSinglePlay)
                    {
                        holeRingRootPrefab = obj.GetAsset<GameObject>("HoleRingRoot");
                    }
                    else if (Eagle.GameMode.IsTrialStage)
                    {
                        var holeRingRootName = characterHoleInfo.GetTrialStage().GetClearHoleRingName();
                        if (string.IsNullOrEmpty(holeRingRootName) == false)
                        {
                            holeRingRootPrefab = obj.GetAsset<GameObject>(holeRingRootName);
                        }
                    }

                    if (holeRingRootPrefab)
                    {
                        this.controller.HoleRingRoot = (Instantiate(holeRingRootPrefab) as GameObject).GetComponent<HoleRingRoot>();
                    }
                }
            }
        });
    }

    private void LoadGolfCourseObjects()
    {
        LoadHeightGrid();
        LoadCupPositionMarker();
    }

    private void LoadGolfEngine()
    {
        GolfEngine.Initialize(this.characterHoleInfo.GetHoleData().master_course_code);
    }

    private void LoadCameraRoot()
    {
        this.controller.CameraRoot = (Instantiate(Resources.Load("GolfCourseObjects/CameraRoot")) as GameObject).GetComponent<CameraSelector>();
    }

    private void LoadOneShotEffect()
    {
        this.controller.OneShotEffect = (Instantiate(Resources.Load("GolfCourseObjects/OneShotEffect")) as GameObject).GetComponent<OneShotEffect>();
    }

    private void LoadSkillEffect()
    {
        this.controller.SkillEffect = (Instantiate(Resources.Load("GolfCourseObjects/SkillEffect")) as GameObject).GetComponent<SkillEffect>();
        this.controller.SkillEffect.Hud = this.controller.GolfCourseHUD;
    }

    private void LoadGolfCourseResultEffect()
    {
        this.controller.ResultEffect = (Instantiate(Resources.Load("GolfCourseObjects/GolfCourseResultEffect")) as GameObject).GetComponent<GolfCourseResultEffect>();
    }

    private void LoadShotRecorder()
    {
        this.controller.ShotRecorder = (Instantiate(Resources.Load("GolfCourseObjects/ShotRecorder")) as GameObject).GetComponent<ShotRecorder>();
    }

    private void LoadShotRecordPlayer()
    {
        this.controller.ShotRecordPlayer = (Instantiate(Resources.Load("GolfCourseObjects/ShotRecordPlayer")) as GameObject).GetComponent<ShotRecordPlayer>();
    }

    private void LoadHeightGrid()
    {
        GameObject gridObj = Instantiate(Resources.Load("GolfCourseObjects/HeightGridLine")) as GameObject;
        // The grid starts inactive and subscribes to the camera's change event, which is why
        // CameraRoot has to be created first.
        gridObj.SetActive(false);
        this.controller.HeightGrid = gridObj.GetComponent<HeightGridController>();
        this.controller.CameraRoot.onCameraChanged += this.controller.HeightGrid.OnCameraChanged;
    }

    private void LoadCupPositionMarker()
    {
        GameObject cupMarkerObj = Instantiate(Resources.Load("GolfCourseObjects/CupPositionMarker")) as GameObject;
        this.controller.CupPositionMarker = cupMarkerObj.GetComponent<CupPositionMarker>();
    }

    private void LoadGolfCourseHUD()
    {
        GameObject hudObj = Instantiate(Resources.Load("UIs/GolfCourseHUD/GolfCourseHUD")) as GameObject;
        this.controller.GolfCourseHUD = hudObj.GetComponent<GolfCourseHUD>();
    }

    private void LoadGimmick()
    {
        // The invoker gets the controller in Setup and has to exist before the debug HUD hooks its
        // events.
        this.controller.Invoker = new GimmickInvoker();
		this.controller.Invoker.Setup(this.controller);
    }

    /// <summary>
    /// Calls to a Conditional method are removed at compile time unless EAGLE_DEBUG is defined, so
    /// builds without that symbol never create the debug HUD.
    /// </summary>
    [System.Diagnostics.Conditional("EAGLE_DEBUG")]
    private void LoadGolfCourseDebugHUD()
    {
        var hudObj = Instantiate(Resources.Load("UIs/GolfCourseDebugHUD/GolfCourseDebugHUD")) as GameObject;
        GolfCourseDebugHUD hud = hudObj.GetComponent<GolfCourseDebugHUD>();
        this.controller.CameraRoot.onCameraChanged += hud.OnCameraChanged;

        // When a gimmick is drawn, the debug UI shows its lot and code along with a callback that
        // force-queues it; the UI hides again once gimmicks are invoked.
        controller.Invoker.onDraw += (lot, code) =>
        {
            hud.ShowGimmickDebugUI(lot, code, controller.Invoker.ForceEnqueueAndReserveGimmick);
        };
        controller.Invoker.onInvoke += (codes) =>
        {
            hud.HideGimmickDebugUI();
        };
    }
}
