/*
 * Shows used heap size in megabytes on a label, refreshed every updateInterval seconds rather than
 * every frame. If no label is assigned, it uses one on the same GameObject.
 */
using UnityEngine;

public class RAMDisplay : MonoBehaviour
{
    [SerializeField]
    UILabel RAMLabel;
    public static float updateInterval = 0.5f;
    float timeLeft;

    public void Start()
    {
        if (!RAMLabel)
        {
            RAMLabel = gameObject.GetComponent<UILabel>();
            if (!RAMLabel)
            {
                Eagle.Debug.Logger.Write("UILabel object not found!");
            }
        }

        timeLeft = RAMDisplay.updateInterval;
    }

    public void Update()
    {
        timeLeft -= Time.deltaTime;

        if (timeLeft <= 0)
        {
            // Converts bytes to megabytes, so 52428800 bytes shows as "RAM : 50.00 MB".
            RAMLabel.text = string.Format("RAM : {0:F2} MB", Profiler.usedHeapSize / 1024f / 1024f);
            timeLeft = RAMDisplay.updateInterval;
        }
    }
}
