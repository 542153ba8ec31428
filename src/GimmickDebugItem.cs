/*
 * One entry in the gimmick debug reel: it keeps its code, shows its name, and passes that code to
 * the click callback.
 */
using System;

using UnityEngine;

public class GimmickDebugItem : MonoBehaviour
{
    [SerializeField] private UIButton button;
    [SerializeField] private UILabel label;

    public int Code { get; private set; }
    
    public void Setup(int code, string name, Action<int> onClick)
    {
        Code = code;

        // For example, code 42 named "Wind" gives "000042_Wind"; zero padding makes text order
        // match code order for up to six digits.
        gameObject.name = string.Format("{0:D6}_{1}", code, name);
        this.label.text = name;

        EventDelegate.Add(button.onClick, () => onClick(code));
    }

    public float Height()
    {
        return label.height;
    }
}
