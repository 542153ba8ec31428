/*
 * Unity component that sets the drag and angular drag of any colliding rigidbody to 1000, damping
 * it almost to a stop.
 */
using UnityEngine;

public class ForceStopCollision : MonoBehaviour
{
    private static readonly float forceStopDrag = 1000f;
    private static readonly float forceStopAngularDrag = 1000.0f;
    private void OnCollisionEnter(Collision coll)
    {
        coll.rigidbody.drag = forceStopDrag;
        coll.rigidbody.angularDrag = forceStopAngularDrag;
    }
}
