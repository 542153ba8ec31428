/*
 * Sets one reel item's label text and its local position.
 */
using UnityEngine;

public class SlotDrumItem : MonoBehaviour
{
    [SerializeField] UILabel label;

    public void Setup(string name, Vector3 pos)
    {
        label.text = name;
        transform.localPosition = pos;
    }
}
