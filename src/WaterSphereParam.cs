/*
 * Holds a friction value, 2 by default, that can be edited in the Inspector and read or set in
 * code.
 */
using UnityEngine;

public class WaterSphereParam : MonoBehaviour
{
    [SerializeField]
    private float friction = 2;

    public float Friction
    {
        get
        {
            return this.friction;
        }
        set
        {
            this.friction = value;
        }
    }
}
