/*
 * Registers this centering component with the nearest parent scroll view when the object starts.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Child")]
public class CustomCenterOnChild : UICenterOnChild
{
    void Start()
    {
        var scroll_view	= NGUITools.FindInParents<UIScrollView>(gameObject);

        if (scroll_view != null) scroll_view.centerOnChild = this;
    }
}
