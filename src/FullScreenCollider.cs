/*
 * Full-screen anchored widget whose box collider resizes with it, with a settable draw depth.
 */
using Eagle.UI;
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[RequireComponent(typeof(BoxCollider))]
public class FullScreenCollider : FullScreenWidget
{
    public void Start()
    {
        widget.autoResizeBoxCollider = true;
    }

    public void SetWidgetDepth(int depth)
    {
        widget.depth = depth;
    }
}
