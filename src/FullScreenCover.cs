/*
 * Full-screen collider drawn as a black texture whose opacity comes from a 0–255 byte.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UITexture))]
public class FullScreenCover : FullScreenCollider
{
    public void SetAlpha(byte alpha)
    {
        GetComponent<UITexture>().color = new Color32(0x00, 0x00, 0x00, alpha);
    }
}
