/*
 * Shows a message by setting this object's label and cloning the object as an active sibling. The
 * previous clone is destroyed first, so only one copy stays visible.
 */
using UnityEngine;

public class FioMessage : MonoBehaviour {
    [SerializeField]
    private UILabel label;

    private GameObject previousClone;

    public void Show(string message) {
        label.text = message;

        // 前回表示したものを削除しておく
        if(previousClone != null) {
            Destroy(previousClone);
        }

        previousClone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
        previousClone.SetActive(true);
    }

    public void DestroySelf() {
        Destroy(this.gameObject);
    }

}
