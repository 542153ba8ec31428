/*
 * Relays named Animation events from the enchant clip to whichever listeners subscribed to its
 * actions, and plays the start and finish jingles.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animation))]
public class EnchantAnimationEventReciever : MonoBehaviour {

    public System.Action onStartRandomAnimation = null;
    public System.Action onStopNumberAnimation = null;
    public System.Action onStopIconAnimation = null;
    public System.Action onFinishAnimation = null;
    public System.Action onSkipPoint = null;
    Animation anim = null;
    
    public void Awake() {
        anim = GetComponent<Animation>();
    }

    /// <summary>
    /// Animation events call methods by name, so this spelling must match the event set on the
    /// clip.
    /// </summary>
    public void OnStartRandomAnimaiton() {
        if(onStartRandomAnimation != null) {
            onStartRandomAnimation();
        }
    }
    
    public void OnStopNumberTextAnimation() {
        if (onStopNumberAnimation != null) {
            onStopNumberAnimation();
        }
    }
    
    public void OnStopIconAnimation() {
        if (onStopIconAnimation != null) {
            onStopIconAnimation();
        }
    }
    
    public void OnFinishAnimation() {
        // The clip is stopped before listeners run, so a listener that restarts it is not undone.
        anim.Stop();
        if (onFinishAnimation != null) {
            onFinishAnimation();
        }
    }

    public void OnSkipPoint() {
        if (onSkipPoint != null) {
            onSkipPoint();
        }
    }

    public void PlayEnchantStartJingle() {
        Sounds.Jingle.EnchantStart.Play(1f);
    }

    private void PlayEnchantFinishJingle() {
        Sounds.Jingle.Stop();
        Sounds.Jingle.EnchantFinish.Play(1f);
    }
}
