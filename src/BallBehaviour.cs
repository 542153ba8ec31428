/*
 * Drives one golf ball through a shot: Shoot or Putt makes the rigidbody non-kinematic and applies
 * impulses, then FixedUpdate steers it until it sleeps. Each physics step first raycasts along the
 * movement since the previous step to catch tunnelling and trigger surfaces, then applies wind,
 * spin and curve forces while airborne. Collision callbacks set GroundType from the course
 * collider and choose drag values per surface. When the ball comes to rest, sinks in a water
 * hazard or falls through the world, FinishShot raises onShotFinished and the ball turns kinematic
 * again. previousPosition and isSleepingInPrevUpdate carry state between steps and are refreshed
 * after every step and teleport.
 */
using UnityEngine;
using System;

/// <summary>
/// ゴルフボールコンポーネント
/// </summary>
public class BallBehaviour : MonoBehaviour
{
    #region Event
  public event Action<BallBehaviour, Collision, bool> onTouchGround;
  public event Action onEnterHazard;
  public event Action onEnterWater;
  public event Action onEnterLeaf;
  public event Action onEnterWaterFall;
  public event Action onEnterWaterSphere;
  public event Action onEffectMizukiriSkill;
  public event Action<BallBehaviour> onShotFinished;
  #endregion

  #region Variables
  /// <summary>
  /// Any ball below this height is treated as having fallen through the course and is stopped as
  /// out of bounds.
  /// </summary>
  private const float FALLTHROUGH_Y = -300.0f;

  [SerializeField]
  private float defaultDrag;
  [SerializeField]
  private float defaultAngularDrag;

  [SerializeField]
  private float sleepVelocity;
  [SerializeField]
  private float sleepAngularVelocity;

  [SerializeField]
  private float groundDrag;
  [SerializeField]
  private float groundAngularDrag;
  [SerializeField]
  private float groundDragOnGreen;
  [SerializeField]
  private float groundAngularDragOnGreen;

  [SerializeField]
  private float waterDrag;
  [SerializeField]
  private float waterAngularDrag;

  [SerializeField]
  private float enterGreenDrag;
  [SerializeField]
  private float enterGreenAngularDrag;

  [SerializeField]
  private float forceSleepVelocity;
  [SerializeField]
  private float forceSleepVelocityOnGreen;
  [SerializeField]
  private float forceSleepDrag;
  [SerializeField]
  private float forceSleepAngularDrag;
  [SerializeField]
  private float forceSleepDragOnGreen;
  [SerializeField]
  private float forceSleepAngularDragOnGreen;

  [SerializeField]
  private float bounceGroundEffectForce;
  [SerializeField]
  private int bounceGroundEffectCount;

  [SerializeField]
  private BallChanger ballChanger;

  /// <summary>
  /// Sleep state after the previous physics step, so the step where the ball first falls asleep can
  /// be detected as the end of the shot.
  /// </summary>
  private bool isSleepingInPrevUpdate;
  /// <summary>
  /// Position at the end of the last physics step or teleport; the tunnelling raycast and the
  /// in-air curve force measure movement from here.
  /// </summary>
  private Vector3 previousPosition;

  private readonly float maxAngularVelocity = 10000.0f;
  private readonly float angularVelocityForceRatio = 0.001f;
  private readonly float bunkerForceSleepImpact = 10.0f;
  private readonly float mizukiriEffectAttenuation = 0.5f;

  /// <summary>
  /// Fraction of the collider radius held back when the ball is pulled out of a surface it passed
  /// through.
  /// </summary>
  private float extentSkinWidth = 0.1f;
  private float minimumExtent;
  private float partialExtent;

  /// <summary>
  /// Ground of the last shot that ended without a penalty; None until such a shot finishes.
  /// </summary>
  private GroundType fixedGroundType = GroundType.None;
  private int groundLayer;
  private int waterLayer;
  private int obstacleLayer;
  private int ghostLayer;

  /// <summary>
  /// Ground contacts during the current shot; the bounce boost stops once this exceeds
  /// bounceGroundEffectCount.
  /// </summary>
  private int bounceCount;

  public Vector3 WindDirection;
  public float WindVelocity;
  #endregion

  #region Accessors
  public float CurveParam { get; set; }
  public float ShotAngle { get; set; }
  public Quaternion ShotRotation
  {
    get{ return Quaternion.AngleAxis( ShotAngle, Vector3.up ); }
  }
  public bool IsShotActive { get; set; }
  public bool IsTouchGround { get; set; }
  public bool IsWaterHazard { get; set; }

  public bool IsPenalty { get{ return IsOnOutOfBound() || IsWaterHazard; } }

  public bool WindForceEnable { get; set; }
  public Vector3 WindForce { get; set; }
  public Vector3 CupPosition { get; set; }

  public float BallRadius { get { return ballChanger.BallRadius; } }
  public BallKind BallKind { get{ return (BallKind)ballChanger.CurrentKind; } }
  public Vector3 ShotPosition { get; private set; }
  public GroundType GroundType { get; set; }
  public GroundType FixedGroundType
  {
    // Falls back to the live GroundType until a shot has ended without a penalty.
    get{ return fixedGroundType != GroundType.None ? fixedGroundType : this.GroundType; }
  }
  public float CollisionEnterImpact { get; private set; }

  public bool IsGhost { get{ return gameObject.layer == ghostLayer; } }
  public bool ForceCupInMode { get; set; }
  public bool FellThrough { get; set; }

  public float ShotDistance
  {
    get
    {
      // Horizontal distance only: a shot from (0,0,0) to a ball at (3,5,4) gives 5, ignoring the 5
      // of height.
      Vector3 v = this.transform.position - ShotPosition;
      v.y = 0.0f;
      return v.magnitude;
    }
  }
  public float RemainDistance
  {
    get
    {
      Vector3 v = CupPosition - this.transform.position;
      v.y = 0.0f;
      return v.magnitude;
    }
  }

  public Quaternion GroundTilt
  {
    // Undoes the shot yaw so the slope is expressed relative to the aiming direction instead of
    // world axes.
    get{ return Quaternion.AngleAxis( -ShotAngle, Vector3.up ) * GetGroundTilt(); }
  }
  #endregion


  #region GameLoop
  private void Awake()
  {
    rigidbody.maxAngularVelocity = maxAngularVelocity;
    rigidbody.sleepVelocity = sleepVelocity;
    rigidbody.sleepAngularVelocity = sleepAngularVelocity;
    previousPosition = rigidbody.position;
    // The radius must be known before AdjustToGround, which lifts the ball by BallRadius.
    ballChanger.SetBallRadius();
    minimumExtent = ((SphereCollider)rigidbody.collider).radius;
    // For example a radius of 0.5 with a skin width of 0.1 gives 0.45.
    partialExtent = minimumExtent * ( 1.0f - extentSkinWidth );
    groundLayer = LayerMask.NameToLayer( "Ground" );
    waterLayer = LayerMask.NameToLayer( "Water" );
    obstacleLayer = LayerMask.NameToLayer( "Obstacle" );
    ghostLayer = LayerMask.NameToLayer( "GolfBallGhost" );
    // ResetParam only clears velocity and drag while the body is non-kinematic, so it runs before
    // the body is made kinematic.
    ResetParam();
    AdjustToGround();
    GroundType = GroundType.Tee;
    rigidbody.isKinematic = true;
  }

  private void FixedUpdate()
  {
    // Tunnelling correction runs before shot handling so that the sleep and ground checks see the
    // corrected position.
    FixCollisionThrough();
    UpdateShotExcution();
    if( rigidbody.transform.position.y < FALLTHROUGH_Y )
    {
      FellThrough = true;
      GroundType = GroundType.OutOfBound;
      rigidbody.Sleep();
    }
    // Updated last so that the next step compares against this step's final state.
    previousPosition = rigidbody.position;
    isSleepingInPrevUpdate = rigidbody.IsSleeping();
  }
  #endregion

  #region Collider
  private void OnCollisionEnter( Collision coll )
  {
    // Only colliders on the Ground layer change the surface type or drag.
    if( !IsGroundCollider( coll.collider ) ) { return; }
    GroundType = GolfCourse.GetColliderGroundType(coll.collider);
    UpdateCollisionEnterImpact( coll );
    if( this.IsShotActive )
    {
      bounceCount++;
      EffectBounceGround( coll );
      // True when the ball was airborne before this contact, so listeners can tell a landing apart
      // from a later bounce.
      bool isEnterInAir = !this.IsTouchGround;
      IsTouchGround = true;
      if( onTouchGround != null ) { onTouchGround( this, coll, isEnterInAir ); }
    }
    // Runs even when no shot is active, so a ball placed on the green also gets its drag.
    SetDragOnCollisionEnter();
  }

  private void UpdateCollisionEnterImpact( Collision coll )
  {
    CollisionEnterImpact = 0.0f;
    if( coll.contacts.Length > 0 )
    {
      Vector3 v = coll.relativeVelocity;
      Vector3 n = coll.contacts[0].normal;
      // This equals the dot product of the relative velocity with the contact normal: with v =
      // (3,4,0) and n = (0,1,0) the impact is 4.
      CollisionEnterImpact = v.magnitude * Vector3.Dot( v.normalized, n );
    }
  }

  private void EffectBounceGround( Collision coll )
  {
    if( !GroundTypeHelper.IsBounceGround( GroundType ) ) { return; }
    // Only the first bounceGroundEffectCount+1 contacts of a shot get the push, because
    // bounceCount is incremented before this call.
    if( bounceCount > bounceGroundEffectCount ) { return; }
    if( coll.contacts.Length > 0 )
    {
      Vector3 n = coll.contacts[0].normal;
      // The push along the contact normal grows with impact speed and is applied through the whole
      // contact normal, not only its vertical part.
      float force = coll.relativeVelocity.magnitude * bounceGroundEffectForce;
      rigidbody.AddForce( force * n, ForceMode.Force );
    }
  }

  private void SetDragOnCollisionEnter()
  {
    // A hard landing in a bunker, with impact above 10, gets the force-sleep drag at once so the
    // ball stays in the sand; otherwise green and collar landings use their own entry drag.
    if( IsOnBunker() && CollisionEnterImpact > bunkerForceSleepImpact )
    {
      rigidbody.drag = forceSleepDrag;
      rigidbody.angularDrag = forceSleepAngularDrag;
    }
    else if( IsOnGreen() || IsOnCollar() )
    {
      rigidbody.drag = enterGreenDrag;
      rigidbody.angularDrag = enterGreenAngularDrag;
    }
  }

  private void OnCollisionStay( Collision coll )
  {
    // A kinematic ball is being positioned by code, so contacts must not alter its drag or kick
    // it.
    if( rigidbody.isKinematic ) { return; }
    if( !IsGroundCollider( coll.collider ) ) { return; }
    GroundType = GolfCourse.GetColliderGroundType(coll.collider);
    // On the cup surface with a side or rim contact the ball is nudged toward the cup centre
    // instead of receiving ground drag.
    if( IsCupIn() && IsCupEdgeCollide(coll) )
    {
      ResetBall();
      KickToCupIn();
      return;
    }
    SetDragOnCollisionStay();
  }

  private void SetDragOnCollisionStay()
  {
    if( IsOnGreen() )
    {
      UpdateGroundDrag( groundDragOnGreen, groundAngularDragOnGreen,
        forceSleepDragOnGreen, forceSleepAngularDragOnGreen, forceSleepVelocityOnGreen );
    }
    else
    {
      UpdateGroundDrag( groundDrag, groundAngularDrag,
        forceSleepDrag, forceSleepAngularDrag, forceSleepVelocity );
    }
  }

  private void UpdateGroundDrag( float drag, float angularDrag,
      float dragSleep, float angularDragSleep, float thresholdVelocity )
  {
    float sqrThresholdVelocity = thresholdVelocity * thresholdVelocity;
    // Compares squared speeds to avoid a square root: a threshold of 0.5 gives 0.25, so velocity
    // (0.3,0,0.3) with 0.18 gets the heavier sleep drag.
    if( rigidbody.velocity.sqrMagnitude < sqrThresholdVelocity )
    {
      rigidbody.drag = dragSleep;
      rigidbody.angularDrag = angularDragSleep;
    }
    else
    {
      rigidbody.drag = drag;
      rigidbody.angularDrag = angularDrag;
    }
  }

  private void OnCollisionExit( Collision coll )
  {
    // Leaving a green collider keeps the current drag so the ball does not speed up when contact
    // with the green is briefly lost.
    if( GolfCourse.IsGreenCollider( coll.collider ) ) { return; }
    rigidbody.drag = defaultDrag;
    rigidbody.angularDrag = defaultAngularDrag;
  }

  /// <summary>
  /// Called for trigger colliders found by the tunnelling raycast; returning true tells the caller
  /// to stop handling the remaining hits of this step.
  /// </summary>
  private bool TriggerEnterCollider( RaycastHit hitInfo )
  {
    // Ghost balls pass through triggers without raising events or changing drag.
    if( IsGhost ) { return false; }
    var coll = hitInfo.collider;
    if( GolfCourse.IsWaterCollider( coll) || GolfCourse.IsWaterHazardCollider( coll ) )
    {
      if( onEnterWater != null ) { onEnterWater(); }
      // When the skill bounces the ball it leaves the water at once, so water drag and the hazard
      // flag are skipped.
      if( EffectMizukiriSkill( hitInfo ) )
      {
        return true;
      }
      rigidbody.drag = waterDrag;
      rigidbody.angularDrag = waterAngularDrag;
      if( GolfCourse.IsWaterHazardCollider( coll ) )
      {
        IsWaterHazard = true;
        if( onEnterHazard != null ) { onEnterHazard(); }
      }
      return false;
    }
    else
    {
      AddFrictionForce( hitInfo );
      if( onEnterLeaf != null && GolfCourse.IsLeafCollider( coll ) ) { onEnterLeaf(); }
      if( onEnterWaterFall != null && GolfCourse.IsWaterFallCollider( coll ) ) { onEnterWaterFall(); }
      if( onEnterWaterSphere != null && GolfCourse.IsWaterSphereCollider( coll ) ) { onEnterWaterSphere(); }
    }
    return false;
  }

  private bool EffectMizukiriSkill( RaycastHit hitInfo )
  {
    GolfPlayer player = GolfEngine.Player;
    var skillSet = player.GetSkillSet( SkillKind.MizukiriShot );
    if( skillSet == null ) { return false; }

    // The remaining count is only read here; this method never decrements it.
    int skillCountRemain = player.SkillCountRemain;

    if( skillCountRemain <= 0 ) { return false; }

    rigidbody.position = hitInfo.point;
    // The ball is moved onto the water surface, and previousPosition follows so the next
    // tunnelling raycast does not span the jump.
    previousPosition = rigidbody.position;

    int skillCountAll = (int)skillSet.parameter1;
    float velocity = skillSet.GetParam2AsFloat();
    // Each use already spent lowers the bounce: with parameter1 = 3, two uses left and a
    // parameter-2 speed of 5, attenuation is 0.5 and vertical speed becomes 4.5.
    float attenuation = (skillCountAll - skillCountRemain) * mizukiriEffectAttenuation;
    Vector3 v = rigidbody.velocity;
    v.y = velocity - attenuation;
    rigidbody.velocity = v;

    if( onEffectMizukiriSkill != null ) { onEffectMizukiriSkill(); }

    return true;
  }

  /// <summary>
  /// Only the first of ObstacleParam, WaterfallParam and WaterSphereParam found on the collider
  /// applies.
  /// </summary>
  private void AddFrictionForce( RaycastHit hitInfo )
  {
    var obstacleParam = hitInfo.collider.GetComponent<ObstacleParam>();
    if( obstacleParam != null )
    {
      AddObstacleFrictionForce( hitInfo, obstacleParam );
      return;
    }

    var waterfallParam = hitInfo.collider.GetComponent<WaterfallParam>();
    if( waterfallParam != null )
    {
      AddWaterFallFrictionForce( hitInfo, waterfallParam );
      return;
    }

    var waterSphereParam = hitInfo.collider.GetComponent<WaterSphereParam>();
    if( waterSphereParam != null )
    {
      AddWaterSphereFrictionForce( hitInfo, waterSphereParam );
      return;
    }
  }

  private void AddObstacleFrictionForce( RaycastHit hitInfo, ObstacleParam param )
  {
    Vector3 velocityReverse = -rigidbody.velocity;
    // The friction scales with how head-on the ball meets the surface: the dot of the reversed
    // direction with the surface normal is 1 straight on and near 0 when grazing.
    float dot = Vector3.Dot( velocityReverse.normalized, hitInfo.normal );
    Vector3 frictionForce = velocityReverse * dot * param.Friction;
    rigidbody.AddForce( frictionForce );
  }

  private void AddWaterFallFrictionForce( RaycastHit hitInfo, WaterfallParam waterfallParam )
  {
    Vector3 velocityReverse = -rigidbody.velocity;
    float dot = Vector3.Dot( velocityReverse.normalized, hitInfo.normal );
    Vector3 frictionForce = velocityReverse * dot * waterfallParam.Friction;
    // The waterfall also pushes straight down, independent of the ball's speed.
    Vector3 downForce = Vector3.down * waterfallParam.DownForce;
    Vector3 force = frictionForce + downForce;
    rigidbody.AddForce( force );
  }

  private void AddWaterSphereFrictionForce( RaycastHit hitInfo, WaterSphereParam waterSphereParam )
  {
    Vector3 velocityReverse = -rigidbody.velocity;
    float dot = Vector3.Dot( velocityReverse.normalized, hitInfo.normal );
    Vector3 frictionForce = velocityReverse * dot * waterSphereParam.Friction;
    rigidbody.AddForce( frictionForce );
  }
  #endregion

  #region Query
  private bool IsGroundCollider( Collider collider )
  {
    return collider.gameObject.layer == groundLayer;
  }

  public bool IsOnBunker()
  {
    return GroundTypeHelper.IsBunkerGround( GroundType );
  }

  public bool IsOnCollar()
  {
    return GroundType == GroundType.Collar;
  }

  public bool IsOnGreen()
  {
    return GroundType == GroundType.Green;
  }

  public bool IsCupIn()
  {
    return GroundType == GroundType.Cup;
  }

  public bool IsOnOutOfBound()
  {
    // Falling below the world counts as out of bounds whatever surface was recorded last.
    return FellThrough || GroundTypeHelper.IsOutObBoundGround( GroundType );
  }

  public bool IsOnTee()
  {
    return GroundType == GroundType.Tee;
  }
  #endregion

  #region Operate
  public BallBehaviour CreateGhost( float renderTime )
  {
    // The ghost is a fresh copy of the ball prefab on the ghost layer with its mesh, shadow and
    // effects off, so only its trail shows the predicted path.
    GameObject obj = Instantiate( Resources.Load("GolfCourseObjects/GolfBall") ) as GameObject;
    obj.name = "GolfBallGhost";
    obj.layer = ghostLayer;
    obj.GetComponent<CircleShadow>().enabled = false;
    obj.GetComponent<MeshRenderer>().enabled = false;
    obj.GetComponent<GolfBallEffect>().enabled = false;
    GhostBallTrailRenderer trailRenderer = obj.AddComponent<GhostBallTrailRenderer>();
    BallBehaviour behaviour = obj.GetComponent<BallBehaviour>();
    behaviour.transform.position = this.transform.position;
    behaviour.transform.rotation = this.transform.rotation;
    behaviour.ShotAngle = this.ShotAngle;
    behaviour.CupPosition = this.CupPosition;
    // The surface, cup and aim are copied so the ghost's queries and curve force match the real
    // ball before it is shot.
    behaviour.GroundType = this.GroundType;
    behaviour.onTouchGround += trailRenderer.OnBallTouchGround;
    behaviour.ChangeGhostBall( ballChanger.CurrentKind );
    TrailRenderer trail = behaviour.GetComponent<TrailRenderer>();
    trail.enabled = true;
    trail.time = renderTime;
    return behaviour;
  }

  public void ResetParam()
  {
    IsShotActive = false;
    IsTouchGround = false;
    IsWaterHazard = false;
    ForceCupInMode = false;
    FellThrough = false;
    bounceCount = 0;
    // Setting velocity on a kinematic body has no effect, so the physical reset is only done while
    // the ball is simulated.
    if( !rigidbody.isKinematic )
    {
      rigidbody.drag = defaultDrag;
      rigidbody.angularDrag = defaultAngularDrag;
      rigidbody.velocity = Vector3.zero;
      rigidbody.angularVelocity = Vector3.zero;
    }
  }

  public void RevertShotPosition()
  {
    SetShotPosition( ShotPosition );
  }

  public void SetShotPosition( Vector3 position )
  {
    // ResetParam runs before the ball is made kinematic, so a moving ball is stopped and its drag
    // restored first.
    ResetParam();
    AdjustToGround( position );
    ShotPosition = this.transform.position;
    rigidbody.isKinematic = true;
    // Re-reads the surface under the new position, keeping WaterHazard when the hazard flag is
    // still set.
    UpdateGroundType();
  }

  public void StopBallOnGround( Vector3 position )
  {
    AdjustToGround( position );
    rigidbody.velocity = Vector3.zero;
    rigidbody.angularVelocity = Vector3.zero;
    // Sleeping right away keeps the ball still until something wakes it.
    rigidbody.Sleep();
  }

  public void Shoot( Vector3 direction, float magnitude, Vector3 torque )
  {
    // The body must be non-kinematic before ResetParam so its velocity and drag are actually
    // cleared.
    rigidbody.isKinematic = false;
    ResetParam();
    AdjustToGround();
    // Recorded after snapping to the ground so ShotDistance measures from the real start point.
    ShotPosition = this.transform.position;
    IsShotActive = true;
    Vector3 force = direction * magnitude;
    rigidbody.AddForce( force, ForceMode.Impulse );
    rigidbody.AddTorque( torque, ForceMode.Impulse );
  }

  public void Putt( Vector3 direction, float magnitude, Vector3 torque )
  {
    Shoot( direction, magnitude, torque );
    // Marking the ball as already on the ground skips the in-air wind and spin forces for the
    // whole putt.
    IsTouchGround = true;
  }
  #endregion

  #region Helper
  public Quaternion GetGroundTilt()
  {
    // Stays identity when nothing lies below, meaning flat ground.
    Quaternion tilt = Quaternion.identity;
    RaycastHit hitInfo;
    if( RaycastDownToGround( out hitInfo, this.transform.position ) )
    {
      tilt = Quaternion.FromToRotation( Vector3.up, hitInfo.normal );
    }
    return tilt;
  }

  public GroundType CalcGroundType()
  {
    RaycastHit hitInfo;
    if( RaycastDownToGround( out hitInfo, this.transform.position ) )
    {
      return GolfCourse.GetColliderGroundType( hitInfo.collider );
    }
    // None means no ground or obstacle was found below; UpdateGroundType then keeps the previous
    // surface.
    return GroundType.None;
  }
  #endregion

  public void SetupWindStatus( Vector3 windDirection, float windVelocity )
  {
    WindDirection = windDirection;
    WindVelocity = windVelocity;
  }

  private void UpdateGroundType()
  {
    if( IsWaterHazard )
    {
      GroundType = GroundType.WaterHazard;
      return;
    }
    GroundType groundType = CalcGroundType();
    if( groundType != GroundType.None )
    {
      GroundType = groundType;
    }
  }

  #region RayCast
  private void OrderByDistance( ref RaycastHit[] hits )
  {
    // RaycastAll returns hits in no set order, so they are sorted nearest first before the first
    // match is taken.
    Array.Sort( hits, (r1, r2) =>
    {
      return r1.distance.CompareTo( r2.distance );
    });
  }

  private bool RaycastToGround( out RaycastHit hitInfo,
      Vector3 point, Vector3 dir, float distance )
  {
    // Ground and obstacle layers only; water is left out because it is handled as a trigger in the
    // tunnelling check.
    int layerMask = ( 1 << groundLayer ) | ( 1 << obstacleLayer );
    
    RaycastHit[] hits = Physics.RaycastAll( point, dir, distance, layerMask );
    this.OrderByDistance( ref hits );
    foreach( var hit in hits )
    {
      // Trigger volumes are skipped so a leaf or waterfall does not count as solid ground.
      if( !hit.collider.isTrigger )
      {
        hitInfo = hit;
        return true;
      }
    }
    hitInfo = new RaycastHit();
    return false;
  }

  private bool RaycastDownToGround( out RaycastHit hitInfo, Vector3 point )
  {
    // Starting one radius above the point still finds ground that the ball centre has slightly
    // sunk below.
    point.y += BallRadius;
    return RaycastToGround( out hitInfo, point, Vector3.down, float.MaxValue );
  }
  #endregion

  #region Physics
  private void AdjustToGround( Vector3 position )
  {
    RaycastHit hitInfo;
    if( RaycastDownToGround( out hitInfo, position ) )
    {
      position = hitInfo.point;
      // The centre sits one radius plus a small gap off the surface along its normal: radius 0.2
      // gives 0.201, so the ball starts just clear of the collider.
      position += hitInfo.normal * ( BallRadius + 0.001f );
    }
    this.transform.position = position;
    // Keeps the teleport from being read as movement by the next tunnelling raycast.
    previousPosition = this.transform.position;
  }

  private void AdjustToGround()
  {
    AdjustToGround( this.transform.position );
  }

  private void UpdateInAir()
  {
    Vector3 force = WindForce;

    // 回転による力
    float curve = -(Quaternion.Inverse( ShotRotation ) * rigidbody.angularVelocity).x * angularVelocityForceRatio;
    force.y += curve;

    // マグナス効果
    Vector3 velocity = rigidbody.position - previousPosition;
    velocity.y = 0.0f;
    if( velocity.sqrMagnitude > 0.0f )
    {
      velocity.Normalize();
      // Up crossed with the travel direction gives the horizontal sideways axis, so side spin plus
      // CurveParam bends the path left or right.
      Vector3 dir = Vector3.Cross( Vector3.up, velocity );
      float magnitude = ( rigidbody.angularVelocity.y + CurveParam ) * angularVelocityForceRatio;
      force += dir * magnitude;
    }

    // Acceleration mode makes wind and curve independent of the ball's mass.
    rigidbody.AddForce( force, ForceMode.Acceleration );

    // 次の移動地点に地面があるか
    Vector3 point = rigidbody.velocity * Time.deltaTime;
    RaycastHit hitInfo;
    if( point.sqrMagnitude > 0.0f
        && RaycastToGround( out hitInfo, rigidbody.position, point, point.magnitude ))
    {
      rigidbody.angularVelocity = Vector3.zero;
    }
  }

  private void FixCollisionThrough()
  {
    Vector3 sub = rigidbody.position - previousPosition;
    float currentStep = sub.sqrMagnitude;
    float magnitude = Mathf.Sqrt( currentStep );

    // A ball that has not moved has nothing to check, and this also avoids dividing by zero below.
    if( magnitude == 0.0f ) { return; }

    int layerMask = ( 1 << groundLayer ) | ( 1 << waterLayer )| ( 1 << obstacleLayer );
    RaycastHit[] hits = Physics.RaycastAll(
        previousPosition, sub, magnitude, layerMask );
    this.OrderByDistance( ref hits );
    foreach( var hit in hits )
    {
      if( hit.collider.isTrigger )
      {
        // Trigger hits only raise surface effects; the loop continues past them unless the
        // water-bounce skill repositioned the ball.
        if( this.TriggerEnterCollider( hit ) ) { break; }
      }
      else
      {
        // The first solid surface crossed stops the ball partialExtent short of the hit point
        // along its path, pulling it back to the side it came from.
        rigidbody.position = hit.point - ( sub / magnitude ) * partialExtent;
        break;
      }
    }
  }

  private void UpdateShotExcution()
  {
    if( !IsShotActive ) { return; }
    // Each branch ends the update: a water hazard ends the shot at once and forced cup-in steering
    // skips the sleep check entirely.
    if( IsWaterHazard )
    {
      FinishShot();
      return;
    }
    else if( ForceCupInMode )
    {
      // Once the ball registers on the cup surface the forced steering stops, though the force is
      // still applied this step.
      if( IsCupIn() ) { ForceCupInMode = false; }
      AddCupInForce();
      return;
    }
    else if( !IsTouchGround )
    {
      UpdateInAir();
    }

    // The shot ends only on the step where the ball first falls asleep, not on every step it stays
    // asleep.
    if( !isSleepingInPrevUpdate && rigidbody.IsSleeping() )
    {
      FinishShot();
      rigidbody.isKinematic = true;
    }
  }

  private void FinishShot()
  {
    IsShotActive = false;
    UpdateGroundType();
    if( onShotFinished != null ) { onShotFinished( this ); }
    // Penalty results do not overwrite the stored surface, so FixedGroundType keeps pointing at
    // the last legal lie.
    if( !IsPenalty )
    {
      fixedGroundType = GroundType;
    }
  }
  #endregion

  #region Ball
  public void ChangeBall( int kind = 0 )
  {
    // Declared before assignment so the lambda can refer to itself and unsubscribe; the special
    // ball is dropped after the next shot finishes.
    Action<BallBehaviour> onShotFinished = null;
    onShotFinished = ( b ) =>
    {
      this.ResetBall();
      this.onShotFinished -= onShotFinished;
    };
    this.onShotFinished += onShotFinished;
    ballChanger.ChangeBall( kind );
    AdjustToGround();
  }

  private void ResetBall()
  {
    // A normal ball is already the default, so nothing is swapped or moved.
    if( this.BallKind == BallKind.Normal ) { return; }
    ballChanger.ResetBall();
    AdjustToGround();
  }

  public void ChangeGhostBall( int kind = 0 )
  {
    ballChanger.ChangeGhostBall( kind );
    AdjustToGround();
  }
  #endregion

  #region Cup-in
  private void AddCupInForce()
  {
    // Horizontal steering toward the cup: the velocity component not pointing at the cup is
    // cancelled, and the ball is pushed toward the cup by 1 minus its speed, so at speed 0.4 it
    // gets 0.6 and above speed 1 it is slowed.
    Vector3 dir = ( CupPosition - rigidbody.position ).normalized;
    Vector3 project = dir * Vector3.Dot( rigidbody.velocity, dir );
    Vector3 correctionForce = project - rigidbody.velocity;
    float impactAdjust = 1.0f - rigidbody.velocity.magnitude;
    Vector3 addForce = dir * impactAdjust;
    Vector3 force = correctionForce + addForce;
    force.y = 0.0f;
    rigidbody.AddForce( force, ForceMode.Force );
  }

  private bool IsCupEdgeCollide( Collision coll )
  {
    // Above the cup's height any contact counts as hitting the rim.
    if( rigidbody.position.y > CupPosition.y ) { return true; }
    foreach( var contact in coll.contacts )
    {
      // A normal within 60 degrees of straight up means the ball rests on the cup floor rather
      // than its edge.
      if( Vector3.Dot( contact.normal, Vector3.up ) > 0.5f )
      { 
        return false;
      }
    }
    return true;
  }

  private void KickToCupIn()
  {
    Vector3 dir = ( CupPosition - rigidbody.position ).normalized;
    // A fixed horizontal impulse of a tenth of the mass, so every ball kind gets the same change
    // of speed.
    Vector3 force = dir * rigidbody.mass * 0.1f;
    force.y = 0.0f;
    rigidbody.drag = defaultDrag;
    rigidbody.angularDrag = defaultAngularDrag;
    rigidbody.AddForce( force, ForceMode.Impulse );
  }
  #endregion
}
