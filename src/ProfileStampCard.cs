/*
 * Shows one chat stamp icon and tints the icon and background with the owned colors only when has
 * is true.
 */
using UnityEngine;

public class ProfileStampCard : MonoBehaviour
{
    [SerializeField]
    private UITexture texture;

    [SerializeField]
    private UISprite background;

    [SerializeField]
    private Color stampHasColor;

    [SerializeField]
    private Color backgroundHasColor;

    public void Setup(string path, bool has)
    {
        ImageLoader.LoadChatStampIcon(path, texture);
        // When has is false the colors are left untouched, so the prefab's own colors remain.
        if (has)
        {
            texture.color = stampHasColor;
            background.color = backgroundHasColor;
        }
    }
}
