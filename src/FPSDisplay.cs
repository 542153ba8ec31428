/*
 * Averages frames per second over updateInterval seconds and writes the result to a label colored
 * green, yellow or red against deadLineFPS. If no label is assigned, it uses a UILabel on the same
 * object.
 */
using Eagle.Debug;

using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    [SerializeField]
    private UILabel FPSLabel;
    
    private float accum;
    private int frames;
    private float timeLeft;
    public float updateInterval = 0.5f;
    public float deadLineFPS = 30f;

    public void Start()
    {
        if (FPSLabel == null)
        {
            FPSLabel = gameObject.GetComponent<UILabel>();
            if (FPSLabel == null)
            {
                Logger.Write("UILabel object not found!");
            }
        }
        timeLeft = updateInterval;
    }

    public void Update()
    {
        timeLeft -= Time.deltaTime;
        // Each frame adds its instant rate, and dividing the sum by the frame count gives the
        // mean; for example frames of 0.02 s at timeScale 1 add 50 each, so the mean is 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeLeft <= 0.0f)
        {
            float fps = accum / frames;
            FPSLabel.color = CheckDeadLine(fps);
            FPSLabel.text = string.Format("FPS : {0:F2}", fps);
            timeLeft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

    public Color CheckDeadLine(float fps)
    {
        var ret = Color.green;
        // With deadLineFPS 30: below 15 is red, 15 up to just under 30 is yellow, and 30 or more
        // is green.
        if (fps < deadLineFPS * 0.5)
        {
            ret = Color.red;
        }
        else if (fps < deadLineFPS)
        {
            ret = Color.yellow;
        }
        return ret;
    }
}
