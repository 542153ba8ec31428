using UnityEngine;

/// <summary>
/// Frame behind the item list: the page counter, and the background telling whether the list is
/// for choosing the base or the material.
/// </summary>
public class Composition2ItemListBgPanel : MonoBehaviour {

    [SerializeField] private UILabel pageLabel = null;
    [SerializeField] private GameObject baseBg = null;
    [SerializeField] private GameObject materialBg = null;

    [SerializeField] private string pageFormat = "{0}/{1}";

    public void SetPageLabel(int nowPage, int maxPage) {
        pageLabel.text = string.Format(pageFormat, nowPage, maxPage);
    }

    public void SetBgModeBase() {
        baseBg.SetActive(true);
        materialBg.SetActive(false);
    }

    public void SetBgModeMaterial() {
        baseBg.SetActive(false);
        materialBg.SetActive(true);
    }
}
