using UnityEngine;

/// <summary>
/// The enchant part of the composition screen.
/// </summary>
public class CompositionEnchant : MonoBehaviour {

    /// <summary>
    /// Seconds into the 13 s enchant effect where a skip lands. EnchantAnimation finishes every
    /// tween that starts before it and replays the later ones shortened by it.
    /// </summary>
    public static readonly float AnimationSkipFrameTime = 6.5f;
}
