/*
 * Swaps the ball's kind by index into ballList, applying that entry's mesh, material and mass and
 * an extra collider on top of the base sphere collider. Changes made through ChangeBall are also
 * sent to other network clients via a Photon RPC, while ghost changes stay local. BallRadius is
 * the larger of the base sphere radius and the kind's radius.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallChanger : MonoBehaviour
{
  [SerializeField]
  private SphereCollider sphereCollider;
  [SerializeField]
  private Rigidbody rb;
  [SerializeField]
  private MeshFilter meshFilter;
  [SerializeField]
  private MeshRenderer meshRenderer;
  [SerializeField]
  private List<Ball> ballList;

  private Collider additiveCollider;

  public float BallRadius { get; private set; }
  public int CurrentKind { get; private set; }


  public void ChangeBall( int kind = 0 )
  {
    if( PhotonNetwork.connected )
    {
      PhotonView.Get( this ).RPC( "ChangeBallOnNetwork", PhotonTargets.Others, kind );
    }
    ChangeBallTo( kind );
  }

  [PunRPC]
  private void ChangeBallOnNetwork( int kind )
  {
    ChangeBallTo( kind );
  }

  public void ChangeBall( BallKind kind )
  {
    ChangeBall( (int)kind );
  }

  public void ResetBall()
  {
    // Returns to kind 0, then the base collider is switched off for one frame to refresh its
    // contacts.
    ChangeBall();
    StartCoroutine( ResetCollider( sphereCollider ) );
  }

  public void ChangeGhostBall( int kind = 0 )
  {
    ChangeBallTo( kind );
  }

  private IEnumerator<Collider> ResetCollider( Collider collider )
  {
    collider.enabled = false;
    yield return null;
    collider.enabled = true;
  }

  private void ChangeBallTo( int kind )
  {
    CurrentKind = kind;

    var ball = ballList[kind];
    meshFilter.sharedMesh = ball.Mesh;
    meshRenderer.sharedMaterial = ball.Material;
    rb.mass = ball.Mass;

    // The previous kind's extra collider is removed before any new one is added, so at most one
    // exists.
    if( additiveCollider != null )
    {
      Destroy( additiveCollider );
      additiveCollider = null;
    }
    // A collision mesh takes priority; a radius of zero with no mesh means the base sphere alone
    // is used.
    if( ball.CollisionMesh != null )
    {
      var meshCollider = gameObject.AddComponent<MeshCollider>();
      meshCollider.sharedMesh = ball.CollisionMesh;
      meshCollider.convex = true;
      meshCollider.smoothSphereCollisions = true;
      additiveCollider = meshCollider;
      additiveCollider.sharedMaterial = ball.PhysicMaterial;
    }
    else if( ball.Radius != 0 )
    {
      var sphere = gameObject.AddComponent<SphereCollider>();
      sphere.radius = ball.Radius;
      additiveCollider = sphere;
      additiveCollider.sharedMaterial = ball.PhysicMaterial;
    }

    SetBallRadius( ball.Radius );
  }

  public void SetBallRadius( float radius = 0 )
  {
    // For example a base radius of 0.2 and a kind radius of 0.5 gives 0.5, while the default of 0
    // keeps 0.2.
    BallRadius = sphereCollider.radius;
    if( BallRadius < radius )
    {
      BallRadius = radius;
    }
  }
}
