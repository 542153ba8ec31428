/*
 * Empty MonoBehaviour component; it declares no members and does nothing when attached.
 */
using UnityEngine;

public class RandomPuttingTest : MonoBehaviour {
	
}
