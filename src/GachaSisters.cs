/*
 * Shows or hides the guide character by playing its position tween forward or backward, displays
 * the message from gacha data, and shows only the sprite whose atlas name matches; it stays hidden
 * until the tutorial is achieved.
 */
using UnityEngine;

public class GachaSisters : MonoBehaviour
{
    [SerializeField]
    UISlicedSprite[] sprites;

    [SerializeField]
    UILabel message;

    [SerializeField]
    TweenPosition tween;

    public void UpdateGachaData(GACHA_DATA data)
    {
        message.text = (data != null) ? data.sister_message : string.Empty;
        // With no data the message is cleared and the guide character is hidden.
        if (data == null)
        {
            HideSister();
            return;
        }
        ShowSister(data.sister_atlas);
    }

    public void HideSister()
    {
        tween.Play(false);
    }

    public void ShowSister(string atlasName)
    {
        // Before the tutorial is achieved, the sprites and the tween are left untouched.
        if(!TutorialManager.Instance.IsTutorialAchieved())
        {
            return;
        }

        foreach (var sprite in sprites)
        {
            // Only sprites whose atlas name equals atlasName stay active; with no match, all of
            // them are hidden.
            sprite.gameObject.SetActive(sprite.atlas.name == atlasName);
        }

        tween.Play(true);
    }
}
