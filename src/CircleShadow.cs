/*
 * Projects a dark circular shadow mesh onto the ground below this object, fading it out and
 * enlarging it as the object rises. Start spawns the shadow from a resource and caches its
 * transform and material. LateUpdate first copies this object's renderer visibility to the shadow.
 * When visible, it raycasts down to place the shadow, then sets the shadow's alpha and scale from
 * the height gap. OnDestroy removes the spawned shadow.
 */
using UnityEngine;

public class CircleShadow : MonoBehaviour
{
    [SerializeField]
    private float dissolveHeight = 5.0f;			// 何mの高さで影を消すか

    [SerializeField]
    private float heightScaleFactor = 0.25f;		// 上からの高さがscaleにかける係数（1.0で1m増えるごとにscaleアップ）

    private Transform shadowTransform;
    private Vector3 shadowScale;
    private Material shadowMaterial;

    private static readonly string raycastLayer = "Ground";

    // Use this for initialization
    void Start()
    {
        GameObject circleShadow = Instantiate(Resources.Load("Shadows/CircleShadow")) as GameObject;
        shadowTransform = circleShadow.transform;
        // The shadow is made a sibling of this object rather than its child, so it does not
        // inherit this object's own rotation or scale.
        shadowTransform.parent = transform.parent;

        // Base shadow size is 1.5 times this renderer's world-space bounds, measured once at
        // start.
        shadowScale = gameObject.renderer.bounds.size * 1.5f;
        shadowMaterial = circleShadow.GetComponent<MeshRenderer>().material;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        shadowTransform.renderer.enabled = renderer.enabled;
        if (!renderer.enabled) return;

        UpdateShadowTransform();

        float height = transform.position.y - shadowTransform.position.y;
        FadeOutShadow(height);
    }

    void OnDestroy()
    {
        if (shadowTransform != null)
        {
            Destroy(shadowTransform.gameObject);
        }
    }

    private void UpdateShadowTransform()
    {
        Ray ray = new Ray(transform.position, Vector3.down);
        RaycastHit hit;

        int layerMask = 1 << LayerMask.NameToLayer(raycastLayer);
        // If nothing on the Ground layer is hit, the shadow keeps its previous position and
        // rotation.
        if (Physics.Raycast(ray, out hit, float.MaxValue, layerMask))
        {
            shadowTransform.position = hit.point + hit.normal * 0.001f;	// Z-fihgthingを避けるために少し位置をずらす
            shadowTransform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        }
    }

    private void FadeOutShadow(float height)
    {
        float alpha = 0;
        Vector3 scale = Vector3.one;

        if (height < dissolveHeight)
        {
            // With dissolveHeight 5, a height of 1 gives (5 - 1) / 5 = 0.8, squared to 0.64; at 5
            // or more, alpha stays 0 and scale falls back to one.
            alpha = (dissolveHeight - height) / dissolveHeight;
            alpha *= alpha;

            // With heightScaleFactor 0.25, a height of 2 gives shadowScale times 1.5.
            scale = shadowScale * (1 + height * heightScaleFactor);
        }

        shadowMaterial.color = new Color(0, 0, 0, alpha);
        shadowTransform.localScale = scale;
    }
}
