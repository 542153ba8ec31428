/*
 * Sizes this object's UISprite to the target's widget bounds, scaled by the target's own
 * localScale, plus a fixed margin; x and y choose which of width and height change.
 */
using UnityEngine;

public class AutoAdjustComponentSize : MonoBehaviour
{
    [SerializeField]
    Transform target;

    [SerializeField]
    Vector3 baseSize;

    [SerializeField]
    bool x;

    [SerializeField]
    bool y;

    void Start()
    {
        Adjust();
    }

    public void Adjust()
    {
        var sprite = gameObject.GetComponent<UISprite>();
        var boundsBase = NGUIMath.CalculateRelativeWidgetBounds(target);
        var scale = target.localScale;

        // ターゲットのスケールを反映(親とかは面倒だからやってない)
        boundsBase.min = Vector3.Scale(boundsBase.min, scale);
        boundsBase.max = Vector3.Scale(boundsBase.max, scale);

        if (x)
        {
            // Bounds 100 wide at scale 1.5 with baseSize.x 20 give (int)(150 + 20) = 170, and the
            // cast drops any fraction.
            sprite.width = (int)(Mathf.Abs(boundsBase.max.x - boundsBase.min.x) + baseSize.x);
        }

        if (y)
        {
            sprite.height = (int)(Mathf.Abs(boundsBase.max.y - boundsBase.min.y) + baseSize.y);
        }
    }
}
