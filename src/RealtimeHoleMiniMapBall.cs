/*
 * Moves a mini-map marker each frame to the map position of a tracked world transform, using
 * HoleMiniMap's conversion. Init sets the target and shows the marker. While the target is missing
 * or destroyed, Update hides the marker again.
 */
using UnityEngine;

public class RealtimeHoleMiniMapBall : MonoBehaviour
{
    private Transform targetTransform;
    private HoleMiniMap holeMiniMap;

    void Update()
    {
        if (targetTransform == null)
        {
            // targetがあらかじめなければ
            this.gameObject.SetActive(false);
            return;
        }

        UpdatePosition();
    }

    /// <summary>
    /// Tints the marker only when the object carries a UISprite; otherwise nothing changes.
    /// </summary>
    public void SetColor(Color color)
    {
        var sprite = this.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.color = color;
        }
    }

    // 初期化
    public void Init(Transform target, HoleMiniMap holeMiniMap)
    {
        targetTransform = target;
        this.holeMiniMap = holeMiniMap;
        this.gameObject.SetActive(true);
    }

    public void UpdatePosition()
    {
        // Needs Init to have set both the target and the map first.
        this.gameObject.transform.localPosition = holeMiniMap.ConvertToMapPosition(targetTransform.position);
    }
}
