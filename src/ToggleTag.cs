/*
 * Exposes the assigned sprite's current sprite name as a tag name, read fresh on every access.
 */
using UnityEngine;

public class ToggleTag : MonoBehaviour
{
    [SerializeField]
    private UISprite sprite;

    public string TagName
    {
        get { return sprite.spriteName; }
    }
}
