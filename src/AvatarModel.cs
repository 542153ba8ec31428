/*
 * Builds a golf avatar on a Unity GameObject and keeps it in step with the player's shot state. It
 * instantiates a base skeleton chosen by gender and loads equipment parts, item effects, an
 * optional enchant effect and a club set asynchronously, then assembles them once the last load
 * finishes. Player events (shot preparation, swing, club change, shot angle change) are applied
 * locally and sent to other clients over Photon RPCs; these events move and rotate the model to
 * the ball and switch the visible club and height grids. Each pending load is held in a loader
 * field so that a new request or destruction cancels it first. ResetBaseModel must run before the
 * node lookups, because the nodes and grids hang off BaseModel.
 */
using IxreLix;
using IxreLix.Network;
using Eagle;
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class AvatarModel : MonoBehaviour 
{
    //アバターパーツのルートノード名
	private static readonly string baseModelName = "base_bone";
	private GENDER gender;
    private bool isGenderChanged = false;	//GENDERが別のものに変わったかどうかのフラグ

    // 回転System.Actionもつ
    public Action<float> onAvatarRotation = (angle)=>{};


	/// <summary>
	/// Found under clubAttachNode by FindBaseModelTransformNodes; the four club objects below are
	/// reparented here.
	/// </summary>
	private Transform clubLocator;
	private static readonly string clubAttachNode = "RootBox/Null_Club";
	private static readonly string baseMaleModelPath = "CP_01_00_0000_00";
	private static readonly string baseFmaleModelPath = "CP_02_00_0000_00";
	private GameObject driverClub;
	private GameObject longIronClub;
	private GameObject shortIronClub;
	private GameObject putterClub;
	/// <summary>
	/// The club currently shown, chosen by SetPlayerGolfClub; it stays null until a club type is
	/// selected.
	/// </summary>
	private GameObject clubObject = null;

    /// <summary>
    /// Cleared at cup-in so that ChangeVisibleByDistance no longer overrides the hidden state.
    /// </summary>
    private bool isWatchAvatarDistance = true;



	/// <summary>
	/// When true, LoadGolfClub shows the wood club as soon as the set has loaded.
	/// </summary>
	public bool IsDefaultGolfClub { get; set; }

	public GameObject BaseModel { get; private set; }//アバターパーツの親
	/// <summary>
	/// False from ResetBaseModel until GenerateAvatarInternal has assembled the parts;
	/// SetRendererEnable does nothing while it is false.
	/// </summary>
	public bool IsAvatarGenerated { get;private set; }
	public bool IsAvatarVisible { get; private set; }
	public Transform RootNode { get; private set; }
    public Transform ChestNode { get; private set; }
	public Transform HeadNode { get; private set; }
    public Transform Effect1Node { get; private set; }
    public Transform Effect3Node { get; private set; }
    public Transform Effect4Node { get; private set; }

    private static readonly string rootNodeName = "RootBox";
    private static readonly string chestNodeName = "RootBox/Pelvis/Spine_1/Spine_2/Spine_3";
    /// <summary>
    /// Built on the chest path, so changing chestNodeName moves the head lookup with it.
    /// </summary>
    private static readonly string headNodeName = chestNodeName + "/Neck/Head";
    private static readonly string effect1NodeName = "RootBox/Null_Club/Null_Effect1";
    private static readonly string effect3NodeName = "RootBox/Null_Effect3";
    private static readonly string effect4NodeName = "RootBox/Null_Effect4";

	/// <summary>
	/// Setting a value that differs from the current one sets isGenderChanged; for example, MALE
	/// then FEMALE makes the next GenerateAvatar rebuild the base model. Setting the same value
	/// again clears the flag.
	/// </summary>
	public GENDER Gender 
	{
		get { return gender; }
		set { 
			this.isGenderChanged = (gender == value) == false;
			this.gender = value; 
		}
	}

    // 生成中、または生成済のローディングオブジェクト
	private AssetLoader avatarPartsLoader;
	/// <summary>
	/// Each loader field is non-null only while its load is pending; each load callback nulls its
	/// field first.
	/// </summary>
	private AssetLoader itemEffectLoader;
	private AssetLoader golfClubLoader;
    private AssetLoader enchantEffectLoader;

    /// <summary>
    /// Both grids exist only after OnResetBaseModel has run in a golf-course scene, and the methods
    /// that toggle or deform them use them directly.
    /// </summary>
    private GameObject heightGridOnGreen = null;
    private GameObject heightGridApproach = null;
    /// <summary>
    /// Set by PreparePlayerShot and read by SetHeightGridActive(true) to choose which grid to show.
    /// </summary>
    private bool isShotOnGreen = false;
    private bool isShotApproach = false;

	/// <summary>
	/// Builds the base model only when nothing has built it yet; Gender must already be set, or
	/// ResetBaseModel throws.
	/// </summary>
	void Start () 
	{
		if (BaseModel == null)
		{
			ResetBaseModel();
		}
	}

    void OnDestroy()
    {
        // Cancels every load still pending on this component.
        CancelAvatarPartsLoading();
    }

    //フェード処理で使用
    public bool ForceInvisible { get; set; }

    private PhotonView photonView;
    private PhotonView CachedPhotonView
    {
        get
        {
            // Resolved once, then cached; the same pattern is used for CachedAvatarAnimation.
            return this.photonView ?? (this.photonView = GetComponent<PhotonView>());
        }
    }

    private GolfCourseController controller;
    public GolfCourseController Controller
    {
        get { return controller; }
        set { controller = value; }
    }
    
    private AvatarAnimation avatarAnimation;
    private AvatarAnimation CachedAvatarAnimation
    {
        get
        {
            return this.avatarAnimation ?? (this.avatarAnimation = GetComponent<AvatarAnimation>());
        }
    }

    /// <summary>
    /// Connects the player's club-change and shot-angle events to the local handlers, which also
    /// forward the change to other clients.
    /// </summary>
    private void SetPlayer(GolfPlayer player)
    {
        player.onChangeGolfClub += OnChangeGolfClub;
        player.onChangeShotAngle += OnChangeShotAngle;
    }

    /// <summary>
    /// Reached through SendMessage at the end of ResetBaseModel, so nodes and grids are rebuilt
    /// each time the base model is replaced; the grids are parented to BaseModel.
    /// </summary>
    private void OnResetBaseModel()
    {
        FindBaseModelTransformNodes();

        if (SceneSelector.IsGolfCourse())
        {
            LoadHeightGridOnGreen();
            LoadHeightGridApproach();
        }
    }

    /// <summary>
    /// Locally the real on-green and approach flags are used. Other clients receive only the club,
    /// position and angle, and pass false for both flags and for grid activation, so the height
    /// grids appear only on the owning client.
    /// </summary>
    private void OnPreparePlayerShot(GolfPlayer player)
    {
        PreparePlayerShot(
            player.GolfBall.IsOnGreen(),
            GolfEngine.IsApproachShot(player.GolfBall),
            player.CurrentClub.Type,
            GetBallPosFromPlayer(player),
            player.GolfBall.ShotAngle
        );

        if (PhotonNetwork.connected)
        {
            CachedPhotonView.RPC(
                "PreparePlayerShotOnNetwork",
                PhotonTargets.Others,
                player.CurrentClub.Type,
                GetBallPosFromPlayer(player),
                player.GolfBall.ShotAngle
            );
        }
    }

    private void PreparePlayerShot(
        bool isShotOnGreen,
        bool isShotApproach,
        GolfClubType golfClubType,
        Vector3 ballPos,
        float shotAngle,
        bool isSetHeightGridActive=true)
    {
        // The flags are stored before SetHeightGridActive, which reads them.
        this.isShotOnGreen = isShotOnGreen;
        this.isShotApproach = isShotApproach;
        SetPlayerGolfClub(golfClubType);
        UpdatePlayerAddress(ballPos, shotAngle);
        SetHeightGridActive(isSetHeightGridActive);
        // Runs last, after this model has moved to the ball, so the distance checks use the new
        // position.
        ChangeOtherPlayerVisible();
    }

    private void ChangeOtherPlayerVisible()
    {
        // Every object tagged RealtimeAvatar must carry an AvatarModel, or the following call
        // throws on a null component.
        var allPlayer = GameObject.FindGameObjectsWithTag("RealtimeAvatar");
        foreach (var _player in allPlayer)
        {
            var avatarModel = _player.GetComponent<AvatarModel>();
            avatarModel.ChangeVisibleByDistance();
        }
    }

    [PunRPC]
    private void PreparePlayerShotOnNetwork(GolfClubType golfClubType, Vector3 ballPos, float shotAngle)
    {
        // Checks visibility at this model's current position; PreparePlayerShot then rechecks
        // every tagged avatar after the move.
        ChangeVisibleByDistance();

        PreparePlayerShot(false, false, golfClubType, ballPos, shotAngle, false);
        CachedAvatarAnimation.PreparePlayerShot(golfClubType);
    }

    /// <summary>
    /// Hides the grids locally; the remote handler also starts the swing animation.
    /// </summary>
    private void OnSwing(GolfPlayer player)
    {
        Swing();
        if (PhotonNetwork.connected)
        {
            CachedPhotonView.RPC(
                "SwingOnNetwork",
                PhotonTargets.Others
            );
        }
    }

    private void Swing()
    {
        SetHeightGridActive(false);
    }

    [PunRPC]
    private void SwingOnNetwork()
    {
        Swing();
        CachedAvatarAnimation.Swing();
    }


    /// <summary>
    /// Swaps the club and re-places the model, then sends the same values to others, whose handler
    /// also switches the club animation.
    /// </summary>
    private void OnChangeGolfClub(GolfPlayer player)
    {
        ChangeGolfClub(
            player.CurrentClub.Type,
            GetBallPosFromPlayer(player),
            player.GolfBall.ShotAngle
        );
        if (PhotonNetwork.connected)
        {
            CachedPhotonView.RPC(
                "ChangeGolfClubOnNetwork",
                PhotonTargets.Others,
                player.CurrentClub.Type,
                GetBallPosFromPlayer(player),
                player.GolfBall.ShotAngle
            );
        }
    }

    private void ChangeGolfClub(GolfClubType golfClubType, Vector3 ballPos, float shotAngle)
    {
        SetPlayerGolfClub(golfClubType);
        UpdatePlayerAddress(ballPos, shotAngle);
    }

    [PunRPC]
    private void ChangeGolfClubOnNetwork(GolfClubType golfClubType, Vector3 ballPos, float shotAngle)
    {
        ChangeGolfClub(golfClubType, ballPos, shotAngle);
        CachedAvatarAnimation.ChangeGolfClub(golfClubType);
    }

    private void OnChangeShotAngle(GolfPlayer player)
    {
        ChangeShotAngle(GetBallPosFromPlayer(player), player.GolfBall.ShotAngle);
        if (PhotonNetwork.connected)
        {
            CachedPhotonView.RPC(
                "ChangeShotAngleOnNetwork",
                PhotonTargets.Others,
                GetBallPosFromPlayer(player),
                player.GolfBall.ShotAngle
            );
        }
    }

    /// <summary>
    /// The local path fires onAvatarRotation and re-deforms any active grid, while the remote RPC
    /// below only moves the model.
    /// </summary>
    private void ChangeShotAngle(Vector3 ballPos, float shotAngle)
    {
        onAvatarRotation(shotAngle);

        UpdatePlayerAddress(ballPos, shotAngle);
        DeformHeightGrid();
    }

    [PunRPC]
    private void ChangeShotAngleOnNetwork(Vector3 ballPos, float shotAngle)
    {
        UpdatePlayerAddress(ballPos, shotAngle);
    }

    /// <summary>
    /// Only notifies other clients; the local animation is not touched here.
    /// </summary>
    private void SetMotionStep()
    {
        if (PhotonNetwork.connected)
        {
            CachedPhotonView.RPC(
                    "SetMotionStepOnNetwork",
                    PhotonTargets.Others
            );
        }
    }

    [PunRPC]
    private void SetMotionStepOnNetwork()
    {
        CachedAvatarAnimation.SetMotionStep();
    }

    /// <summary>
    /// Hides this avatar when it is within 3 units of the local player's model. At distance 2.5,
    /// ForceInvisible becomes true and the avatar is hidden; at 3.0, both turn visible.
    /// ForceInvisible keeps later SetRendererEnable(true) calls from showing it again.
    /// </summary>
    public void ChangeVisibleByDistance()
    {
        // リアルタイムのみ
        if (isWatchAvatarDistance == false || controller == null)
        {
            return;
        }

        var myPlayer = controller.Player.Model.BaseModel.transform.position;
        var otherPlayer = BaseModel.transform.position;
        var distance = Vector3.Distance(myPlayer, otherPlayer);

        this.ForceInvisible = (distance < 3.0f);
        this.SetVisible(distance >= 3.0f);
    }

	public void OnCameraChanged (CameraSelector.CameraMode mode) 
	{
        // Only the address and putting cameras reapply the grids to match the avatar's visibility;
        // other modes leave them as they are.
        switch (mode)
        {
            case CameraSelector.CameraMode.PlayerAddress:
            case CameraSelector.CameraMode.PlayerPutting:
                SetHeightGridActive(IsAvatarVisible);
                break;
        }
	}

    public void OnRealtimePlayerCupIn(int playerId)
    {
        // Reacts only to the cup-in of the player who owns this PhotonView.
        if (CachedPhotonView.ownerId != playerId)
        {
            return;
        }
        SetVisible(false);
        this.isWatchAvatarDistance = false;
    }

    /// <summary>
    /// Disables the renderers for one frame, then re-enables them through SetRendererEnable, which
    /// still honours ForceInvisible and IsAvatarGenerated.
    /// </summary>
    IEnumerator HideInOneFrame()
    {
        SetRendererEnable(false);
        yield return null;
        SetRendererEnable(true);
    }

    void OnResetAnimationState()
    {
        StartCoroutine(HideInOneFrame());
    }

    private void LoadHeightGridOnGreen()
    {
        // Loads from Resources, parents the grid to BaseModel so it moves with the avatar, turns
        // on its particles and starts it inactive; the approach grid below follows the same steps.
        this.heightGridOnGreen = Instantiate(Resources.Load("GolfCourseObjects/HeightGridLineOnGreen")) as GameObject;
        heightGridOnGreen.transform.parent = BaseModel.transform;
        heightGridOnGreen.SendMessage("ShowParticles", true);
        heightGridOnGreen.SetActive(false);
    }

    private void LoadHeightGridApproach()
    {
        heightGridApproach = Instantiate(Resources.Load("GolfCourseObjects/HeightGridLineApproach")) as GameObject;
        heightGridApproach.transform.parent = BaseModel.transform;
        heightGridApproach.SendMessage("ShowParticles", true);
        heightGridApproach.SetActive(false);
    }

    /// <summary>
    /// Sends Deform only to grids that are active in the hierarchy.
    /// </summary>
    private void DeformHeightGrid()
    {
        if(heightGridOnGreen.activeInHierarchy == true)
        {
            heightGridOnGreen.SendMessage("Deform");
        }
        if (heightGridApproach.activeInHierarchy == true)
        {
            heightGridApproach.SendMessage("Deform");
        }
    }

    public void SetHeightGridActive(bool isActive)
    {
        // When activated, each grid follows its shot flag; an on-green shot with approach false
        // shows and deforms only the green grid. When deactivated, both are hidden.
        if (isActive)
        {
            heightGridOnGreen.SetActive(isShotOnGreen);
            heightGridApproach.SetActive(isShotApproach);
            DeformHeightGrid();
        }
        else
        {
            heightGridOnGreen.SetActive(false);
            heightGridApproach.SetActive(false);
        }
    }

    /// <summary>
    /// Resolves slash-separated paths relative to BaseModel and throws on the first missing node,
    /// so a base model lacking any node fails during the reset. Effect1Node lies under the club
    /// attach node.
    /// </summary>
    private void FindBaseModelTransformNodes()
    {
        RootNode = this.BaseModel.transform.FindChild(rootNodeName);
        if (!RootNode)
        {
            throw new System.Exception("Not found player root node [" + rootNodeName + "]");
        }

        ChestNode = this.BaseModel.transform.FindChild(chestNodeName);
        if (!ChestNode)
        {
            throw new System.Exception("Not found player chest node [" + chestNodeName + "]");
        }

        HeadNode = this.BaseModel.transform.FindChild(headNodeName);
        if (!HeadNode)
        {
            throw new System.Exception("Not found player head node [" + headNodeName + "]");
        }

        Effect1Node = this.BaseModel.transform.FindChild(effect1NodeName);
        if(!Effect1Node)
        {
            throw new System.Exception("Not found player effect1 node [" + effect1NodeName + "]");
        }
        Effect3Node = this.BaseModel.transform.FindChild(effect3NodeName);
        if (!Effect3Node)
        {
            throw new System.Exception("Not found player Effect3 node [" + effect3NodeName + "]");
        }
        Effect4Node = this.BaseModel.transform.FindChild(effect4NodeName);
        if (!Effect4Node)
        {
            throw new System.Exception("Not found player Effect4 node [" + effect4NodeName + "]");
        }

        clubLocator = BaseModel.transform.Find(clubAttachNode);
        if (clubLocator == null)
        {
            throw new System.Exception("Not found club attach node [" + clubAttachNode + "]");
        }
    }

    private void SetupGolfClubObject(GameObject golfClubPrefab)
    {
        // Sorts the children by their last letter: a for driver, b for long iron, c for short iron
        // and d for putter. Reparenting after the loop keeps the enumeration stable, and it moves
        // the four clubs out before the container is destroyed; a child with any other suffix is
        // destroyed with the container.
        GameObject _golfClubObjectSet = Instantiate(golfClubPrefab) as GameObject;

        foreach (Transform child in _golfClubObjectSet.transform)
        {
            if (child.name.EndsWith("a"))
            {
                driverClub = child.gameObject;
            }
            else if (child.name.EndsWith("b"))
            {
                longIronClub = child.gameObject;
            }
            else if (child.name.EndsWith("c"))
            {
                shortIronClub = child.gameObject;
            }
            else if (child.name.EndsWith("d"))
            {
                putterClub = child.gameObject;
            }
        }

        SetGolfClubToLocator(clubLocator, driverClub);
        SetGolfClubToLocator(clubLocator, longIronClub);
        SetGolfClubToLocator(clubLocator, shortIronClub);
        SetGolfClubToLocator(clubLocator, putterClub);
        Destroy(_golfClubObjectSet);
    }

    /// <summary>
    /// Parents the club under clubLocator with an initialized local transform and hides it until it
    /// is selected.
    /// </summary>
    private void SetGolfClubToLocator(Transform locator, GameObject club)
    {
        club.transform.SetParentInitialize(clubLocator);
        club.SetActive(false);
    }

    public void SetPlayerGolfClub(GolfClub club)
    {
        // A null club hides the current one and forgets it.
        if (club == null)
        {
            if (clubObject != null)
            {
                clubObject.SetActive(false);
                clubObject = null;
            }
            return;
        }

        SetPlayerGolfClub(club.Type);
    }

    public void SetPlayerGolfClub(GolfClubType type)
    {
        if (clubObject != null)
        {
            clubObject.SetActive(false);
        }

        // Checked in order, so a type that matches several groups takes the first; for example, a
        // wedge shows the short-iron object. Any type outside these groups throws after the
        // previous club has already been hidden.
        if (GolfClub.IsWood(type))
        {
            clubObject = driverClub;
        }
        else if (GolfClub.IsLongIron(type))
        {
            clubObject = longIronClub;
        }
        else if (GolfClub.IsShortIron(type) || GolfClub.IsWedge(type))
        {
            clubObject = shortIronClub;
        }
        else if (GolfClub.IsPutter(type))
        {
            clubObject = putterClub;
        }
        else
        {
            throw new System.Exception ("Unexpected golf club type.");
        }

        // The chosen field is still null if no club set has loaded yet, and then nothing is shown.
        if (clubObject != null)
        {
            clubObject.SetActive(true);
        }
    }

    /// <summary>
    /// Moves from the ball centre down to its contact point; a centre at y 10.05 with radius 0.05
    /// gives 10.0.
    /// </summary>
    private Vector3 GetBallPosFromPlayer(GolfPlayer player)
    {
        var ballPos = player.BallPosition;
        ballPos.y -= player.GolfBall.BallRadius;
        return ballPos;
    }

    private void UpdatePlayerAddress(Vector3 ballPos, float shotAngle)
    {
        // The model's yaw is offset from the shot angle; a shot angle of 0 gives a rotation of 90
        // degrees about the up axis.
        var shotAngleRot = Quaternion.AngleAxis(shotAngle + 90f, Vector3.up);
        BaseModel.transform.rotation = shotAngleRot;
        BaseModel.transform.position = ballPos;
    }

	public void SetVisible(bool visible)
	{
		// Ignored until a base model exists; otherwise it records the flag and applies it to the
		// renderers and both grids.
		if (BaseModel == null)
		{
			return;
		}
		IsAvatarVisible = visible;
		SetRendererEnable (visible);
        SetHeightGridActive(visible);
	}

	private void SetRendererEnable(bool enable)
	{
		if (BaseModel == null || IsAvatarGenerated == false)
		{
			return;
		}

        var visible = enable;
        // ForceInvisible overrides any request to show.
        if (this.ForceInvisible)
        {
            visible = false;
        }

		// インスペクタからもうまく動くよう、標準のEnableも設定しておく
        BaseModel.GetComponent<SkinnedMeshRenderer>().enabled = visible;
        // Hides the root's SkinnedMeshRenderer and the whole RootBox hierarchy together.
        RootNode.gameObject.SetActive(visible);
	}

    private void ResetBaseModel()
    {
        if (Gender == GENDER.NONE)
        {
            // Throws when Gender is NONE.
            throw new System.Exception("Gender is not set");
        }

        isGenderChanged = false;
        IsAvatarGenerated = false;
        if (BaseModel != null)
        {
            // Detaching first removes the old model from this transform at once, because Destroy
            // takes effect only later in the frame.
            BaseModel.transform.parent = null;
            Destroy(BaseModel);
        }

		var modelPath = this.Gender == GENDER.MALE ? baseMaleModelPath : baseFmaleModelPath;
        BaseModel = Instantiate(Resources.Load(modelPath)) as GameObject;
        BaseModel.name = baseModelName;

        SkinnedMeshRenderer[] smrs = BaseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer smr in smrs)
        {
            // Every skinned renderer starts disabled, so nothing is drawn until generation
            // finishes and SetRendererEnable(true) runs.
            smr.enabled = false;
        }

        BaseModel.transform.SetParentInitialize(this.transform);
        // Runs OnResetBaseModel on every component of this GameObject that defines it.
        this.gameObject.SendMessage("OnResetBaseModel");
    }

	public void AttachGolfClub(GameObject golfClub)
	{
		// Destroys every child of the locator, including any of the four club objects placed there
		// by SetupGolfClubObject.
		DetachGolfClub ();
		golfClub.transform.SetParentInitialize (clubLocator);
	}
	public void DetachGolfClub()
	{
		foreach (Transform child in clubLocator.transform)
		{
			Destroy(child.gameObject);
		}
	}


	/// <summary>
	/// Cancels all four loaders: parts, club, item effect and enchant effect.
	/// </summary>
	public void CancelAvatarPartsLoading()
	{
		if (avatarPartsLoader != null)
		{
			avatarPartsLoader.CancelLoadAsync ();
			avatarPartsLoader = null;
		}
		CancelGolfClubLoading ();
		CancelItemEffectLoading ();
        CancelEnchantEffectLoading();
	}


    /// <summary>
    /// Parts are deduplicated by prefab path, keeping the first. The loads are chained so that each
    /// callback starts the next: parts, then item effects unless shouldOmitEffects is set, then the
    /// enchant effect when its level is non-zero, then the club, and finally assembly.
    /// </summary>
    public void GenerateAvatar(CharacterEquipmentInfo equipmentInfo, System.Action onGenerated = null, bool shouldOmitEffects = false)
    {
        CancelAvatarPartsLoading();

		var partsInfoList = new List<EquipmentPartsInfo>();
		foreach (var info in equipmentInfo.GetEquipmentPartsInfo(Gender))
		{
			if (partsInfoList.Any(i => i.PrefabPath == info.PrefabPath) == false)
			{
				partsInfoList.Add(info);
			}
		}

        //現在のBaseModel(Gender)と、生成されるアバターのGenderが違えば、ResetBaseModel
        if (IsAvatarGenerated || isGenderChanged || BaseModel == null)
        {
            ResetBaseModel();
        }

        avatarPartsLoader = AssetLoader.LoadAsync(partsInfoList.Select(i => "AvatarParts/" + i.PrefabPath), AssetKind.AvatarParts, loadObjects => {
            avatarPartsLoader = null;

            var partsList = new List<AvatarParts>();
			foreach (LoadObject loadObject in loadObjects)
			{
				if (string.IsNullOrEmpty(loadObject.ErrorMsg) == false)
				{
					// Any failed part aborts the whole generation by throwing inside the callback.
					throw new System.Exception("[AVATAR] Load AvatarParts failed. " + loadObject.AssetPath);
				}
				GameObject prefab = loadObject.GetMainAsset() as GameObject;
				// Each loaded prefab's name must equal a PrefabPath; deduplication guarantees that
				// SingleOrDefault finds at most one match.
				var partsInfo = partsInfoList.SingleOrDefault(i => i.PrefabPath == prefab.name);
				if (partsInfo == null)
				{
					throw new System.Exception("[AVATAR] EquipmentInfo not found. " + prefab.name);
				}

				partsList.Add(new AvatarParts(partsInfo, prefab));
			}

            // エフェクトを表示しない場合
            if (shouldOmitEffects)
            {
                this.GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                return;
            }

            // エフェクトの生成
            var itemEffectList = ItemEffectTable.GetItemEffectDataList(partsInfoList.Select(i => i.ItemCode).ToList());
            this.LoadItemEffect(
                itemEffectList,
                () =>
                {
                    var enchantEffectLevel = equipmentInfo.GetEnchantEffectLevel();

                    // A level of 0 skips the enchant load and goes straight to assembly.
                    if (enchantEffectLevel == 0)
                    {
                        this.GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                    }
                    else
                    {
                        this.LoadEnchantEffect(
                            enchantEffectLevel,
                            () =>
                            {
                                this.GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                            }
                        );
                    }
                }
            );
		});
    }

    /// <summary>
    /// The club loads last, and assembly happens in its callback, after which OnGenerateAvatar is
    /// broadcast, the renderers are shown and onGenerated is called.
    /// </summary>
    private void GenerateAvatarInternal(List<AvatarParts> partsList, CharacterEquipmentInfo equipmentInfo, System.Action onGenerated)
    {
        var golfClubPrefabPath = equipmentInfo.GetGolfClubPrefabPath(Gender);
        this.LoadGolfClub(
            golfClubPrefabPath,
            () =>
            {
                // LoadGolfClubAsyncのコールバック先で生成する。アバターのパーツ生成が終わっている必要があるため。
                AvatarGenerator.Generate(BaseModel, partsList);
                Resources.UnloadUnusedAssets(); // 起動直後のメモリの使用率が下がる
                IsAvatarGenerated = true;
                gameObject.SendMessage("OnGenerateAvatar");
                SetRendererEnable(true);

                if (onGenerated != null)
                {
                    onGenerated();
                }
            }
        );
    }

    private void CancelGolfClubLoading()
	{
		if (golfClubLoader != null)
		{
			golfClubLoader.CancelLoadAsync ();
			golfClubLoader = null;
        }
	}

    public void LoadGolfClub(string prefabPath, System.Action onLoaded = null)
    {
        CancelGolfClubLoading();
        // Paths are relative to the AvatarParts folder, and any earlier club load is cancelled
        // first.
        golfClubLoader = AssetLoader.LoadAsync("AvatarParts/" + prefabPath, AssetKind.AvatarParts, loadObject => {
            golfClubLoader = null;
            GameObject prefab = loadObject.GetMainAsset() as GameObject;
            SetupGolfClubObject(prefab);
            if (IsDefaultGolfClub)
            {
                SetPlayerGolfClub(GolfClubType.Wood);
            }

            if (onLoaded != null)
            {
                onLoaded();
            }
        });
    }

    private void CancelItemEffectLoading()
	{
		if (itemEffectLoader != null)
		{
			itemEffectLoader.CancelLoadAsync ();
			itemEffectLoader = null;
        }
	}

    public void LoadItemEffect(List<ITEM_EFFECT_DATA> itemEffectList, System.Action onLoaded = null)
    {
        CancelItemEffectLoading();

        // An empty list completes immediately by calling onLoaded.
        if (itemEffectList.Count == 0)
        {
            if (onLoaded != null)
            {
                onLoaded();
            }
            return;
        }

        bool isMale = Gender == GENDER.MALE;

        // Duplicate paths load once; two effects that share a male prefab path load it once and
        // are each instantiated.
        var prefabPathList = itemEffectList.Select(i => "AvatarParts/" + (isMale ? i.prefabPathMale : i.prefabPathFemale)).Distinct();
        itemEffectLoader = AssetLoader.LoadAsync(prefabPathList, AssetKind.AvatarParts, loadObjects => {
            itemEffectLoader = null;
            foreach (var itemEffect in itemEffectList)
            {
                var prefabPath = isMale ? itemEffect.prefabPathMale : itemEffect.prefabPathFemale;
                // Each effect finds its asset by checking whether the loaded path contains its
                // prefab path.
                var loadObject = loadObjects.FirstOrDefault(o => o.AssetPath.Contains(prefabPath));
                var prefab = loadObject.GetMainAsset() as GameObject;

                SetupEffectObject(itemEffect, prefab);
            }

            if (onLoaded != null)
            {
                onLoaded();
            }
        });
    }

    private void SetupEffectObject(ITEM_EFFECT_DATA data, GameObject prefab)
    {
        // Each effect attaches to up to two nodes; an empty node name skips that attachment.
        SetupEffectObjectToNode(data.attachNode1, prefab);
        SetupEffectObjectToNode(data.attachNode2, prefab);
    }

    private void SetupEffectObjectToNode(string attachNode, GameObject prefab)
    {
        if (string.IsNullOrEmpty(attachNode) == true)
        {
            return;
        }

        var effectObject = Instantiate(prefab) as GameObject;
        var baseModelNode = BaseModel.transform.FindChild(attachNode);
        effectObject.transform.SetParentInitialize(baseModelNode);
    }

    private void LoadEnchantEffect(int effectType, System.Action onLoaded = null)
    {
        CancelEnchantEffectLoading();

        if (effectType == 0)
        {
            if (onLoaded != null)
            {
                onLoaded();
            }
            return;
        }

        // The level is appended to the path; level 3 gives "Effect/EF_PL_100_003".
        var filePath = string.Format("Effect/EF_PL_100_00{0}", effectType);
        this.enchantEffectLoader = AssetLoader.LoadAsync(filePath, loadObject => {
            this.enchantEffectLoader = null;

            var effect = loadObject.GetMainAsset() as GameObject;
            var addEffect = Instantiate(effect) as GameObject;
            // 本来はexporter側で設置しておくのがStaticBatchingに対応して良い
            addEffect.transform.SetParentInitialize(this.Effect3Node);

            if (onLoaded != null)
            {
                onLoaded();
            }
        });
    }

    private void CancelEnchantEffectLoading()
    {
        if (this.enchantEffectLoader != null)
        {
            this.enchantEffectLoader.CancelLoadAsync();
            this.enchantEffectLoader = null;
        }
    }
}
