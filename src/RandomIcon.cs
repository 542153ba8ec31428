/*
 * Flickers a UISprite through five sprite names in a shuffled order every 0.1 s until stopped,
 * then shows the sprite at LastIndex if one is set.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class RandomIcon : MonoBehaviour {

    private string[] spriteNames = new string[] 
    { 
        "Icon skill big", 
        "Icon power big", 
        "Icon controle big", 
        "Icon spin big", 
        "Icon stability big" 
    };

    private int[] indexArray = null;
    private int index = 0;
    private bool isPlaying = false;
    private UISprite sprite;
    private IEnumerator updateIcons = null;

    /// <summary>
    /// Index into spriteNames (0 to 4) for the final sprite; null leaves the last flickered sprite
    /// in place.
    /// </summary>
    public int? LastIndex { get; set; }

    private void Start() {
        sprite = GetComponent<UISprite>();
    }

    private void OnDestroy() {
        if (updateIcons != null) {
            StopCoroutine(updateIcons);
        }
        StopAnimation();
    }

    public void StartAnimation() {
        index = 0;
        indexArray = GetShuffleIntArray(spriteNames.Length);
        isPlaying = true;
        StartCoroutine(updateIcons = UpdateIcons());
    }

    public void StopAnimation() {
        // Only clears the flag. The coroutine sees it after its current wait, so the final sprite
        // can appear up to 0.1 s later.
        isPlaying = false;
    }

    private IEnumerator UpdateIcons() {
        while (isPlaying) {
            // The modulo repeats the shuffled order: with five names, step 7 uses indexArray[2].
            int nextIndex = indexArray[index++ % spriteNames.Length];
            sprite.spriteName = spriteNames[nextIndex];
            yield return new WaitForSeconds(0.1f);
        }
        if (LastIndex.HasValue) {
            sprite.spriteName = spriteNames[LastIndex.Value];
        }
        yield return null;
    }

    private int[] GetShuffleIntArray(int size) {
        int[] intArray = new int[size];
        for (int i = 0; i < size; ++i) {
            intArray[i] = i;
        }
        // Each slot swaps with a random slot from the whole range, so the result is always some
        // ordering of 0 to size-1.
        for (int i = 0; i < size; i++) {
            int tmp = intArray[i];
            int randomIndex = UnityEngine.Random.Range(0, size);
            intArray[i] = intArray[randomIndex];
            intArray[randomIndex] = tmp;
        }
        return intArray;
    }
}
