/*
 * A clickable stamp card: it keeps a StampInfo, loads its icon, shows selection with a highlight
 * object and raises OnClickCard with itself when clicked.
 */
using System;
using IxreLix.Network;
using UnityEngine;

public class StampSubmitCard : MonoBehaviour
{
    [SerializeField] GameObject selectedRect;
    [SerializeField] UITexture stamp;

    public event Action<StampSubmitCard> OnClickCard;

    private StampInfo info;
    public StampInfo Info => this.info;
    public bool Selected
    {
        get {
            // Reads activeInHierarchy, so this reports false whenever a parent is inactive, even
            // if the highlight itself is active.
            return this.selectedRect.activeInHierarchy;
        }
        set
        {
            this.selectedRect.SetActive(value);
        }
    }

    public void SetStampItemData(StampInfo data)
    {
        this.info = data;
        ImageLoader.LoadChatStampIcon(data.StampPath, this.stamp);
    }

    public void OnClick()
    {
        if (this.OnClickCard != null)
        {
            this.OnClickCard(this);
        }
    }
}
