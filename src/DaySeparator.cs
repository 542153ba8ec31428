/*
 * Shows a date string in a child label found in Awake. Centering stretches the first child sprite
 * to a given width and places the separator at half that width; if there is no sprite, nothing
 * changes.
 */
using UnityEngine;

public class DaySeparator : MonoBehaviour
{
    UILabel dayLabel;
    void Awake()
    {
        dayLabel = this.transform.FindChild("Day Label").GetComponent<UILabel>();
    }


    public void SetDate(string date)
    {
        dayLabel.text = date;
    }

    public void Centering(float width)
    {
        var backing = GetComponentInChildren<UISprite>();
        if (backing == null)
        {
            return;
        }
        backing.width = (int)width;

        var pos = transform.localPosition;
        pos.x = width / 2;
        transform.localPosition = pos;
    }

}
