/*
 * Keeps a row of page-indicator dots that can grow at runtime. Set switches the sprite of every
 * dot so that only one index is shown as on.
 */
using System.Collections.Generic;
using Eagle.UI;
using UnityEngine;

public class Dots : UIBehaviour
{
    [SerializeField]
    private GameObject dotSeed;

    [SerializeField]
    private List<UISprite> dots = new List<UISprite>();

    [SerializeField]
    private string onSpriteName = "Dot on";

    [SerializeField]
    private string offSpriteName = "Dot off";

    /// <summary>
    /// Clones dotSeed under this object and resets its local position, scale and rotation, so the
    /// clone fits the parent's layout. The clone's UISprite is appended, so new dots take the next
    /// index.
    /// </summary>
    public void AddDot()
    {
        GameObject go = Instantiate(dotSeed) as GameObject;
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        dots.Add(go.GetComponent<UISprite>());
    }

    /// <summary>
    /// An index outside 0 to Count - 1, including a negative one, leaves every dot off.
    /// </summary>
    public void Set(int no)
    {
        for (int i = 0; i < dots.Count; i++)
        {
            if (i == no)
            {
                dots[i].spriteName = onSpriteName;
            }
            else
            {
                dots[i].spriteName = offSpriteName;
            }
        }
    }
}
