/*
 * Turns this object to face its direction of travel, taken from its position change since the
 * previous LateUpdate. It snaps on the first movement and then eases toward each new direction.
 */
using UnityEngine;

public class TomahawkArrow : MonoBehaviour
{
    private static readonly float rotationSpeed = 10.0f;
    private Transform target;

    private bool initialUpdate;
    private Vector3 arrowDir;
    private Vector3 oldPosition;

    // Use this for initialization
    void Start()
    {
        target = transform;
        initialUpdate = true;
        arrowDir = Vector3.zero;

        oldPosition = target.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        UpdateArrowDirection();
    }

    private void UpdateArrowDirection()
    {
        Vector3 targetDir = target.position - oldPosition;
        oldPosition = target.position;

        // 動いてないならリターン
        if (Mathf.Approximately(targetDir.sqrMagnitude, 0.0f)) return;
        targetDir.Normalize();

        // 動いてたら補間しつつ方向計算
        if (initialUpdate)
        {
            arrowDir = targetDir;
            initialUpdate = false;
        }
        else
        {
            // The blend factor is 10 times frame time, about 0.17 at 60 fps; Lerp clamps values
            // above 1, so slow frames snap fully.
            arrowDir = Vector3.Lerp(arrowDir, targetDir, rotationSpeed * Time.deltaTime);
        }
        target.rotation = Quaternion.LookRotation(arrowDir);
    }
}
