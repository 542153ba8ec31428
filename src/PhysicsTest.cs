/*
 * Empty MonoBehaviour component; it declares no members and adds no behavior.
 */
using UnityEngine;

public class PhysicsTest : MonoBehaviour {
	
}
