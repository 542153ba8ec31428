/*
 * Builds a reel of GimmickDebugItem children from lottery data, indexed by gimmick code, and
 * centers it through UICenterOnChild. Setup rebuilds the reel and records the current code. Each
 * time the object is enabled, the grid repositions and the current code is centered one frame
 * later. Clicking an item centers it, and SelectedItemCode reads whichever child is centered.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GimmickDebugScrollView : MonoBehaviour
{
    [SerializeField] private UIGrid grid;
    [SerializeField] private UICenterOnChild centerOnChild;
    [SerializeField] private GameObject itemObj;

    private Dictionary<int, GimmickDebugItem> items = new Dictionary<int, GimmickDebugItem>();

    private int current;

    private void OnEnable()
    {
        // Uses the code from the last Setup, which is 0 if Setup has not run yet.
        StartCoroutine(CenteringDefaultItem(current));
    }

    public void Setup(GIMMICK_LOTTERY_DATA lotteryData, int current)
    {
        ClearReel();
        CreateReelFromList(lotteryData.Gimmicks());
        this.current = current;
    }

    public void OnClickItem(int code)
    {
        CenterOn(code);
    }

    public int SelectedItemCode()
    {
        return centerOnChild.centeredObject.GetComponent<GimmickDebugItem>().Code;
    }

    private void CreateReelFromList(IEnumerable<GIMMICK_DATA> gimmickList)
    {
        foreach (var item in gimmickList)
        {
            var obj = NGUITools.AddChild(grid.gameObject, itemObj);
            var ui = obj.GetComponent<GimmickDebugItem>();

            ui.Setup(item.code, item.name, OnClickItem);
            // Dictionary.Add throws if two gimmicks share a code.
            items.Add(item.code, ui);
        }
    }
    
    private IEnumerator CenteringDefaultItem(int target)
    {
        grid.repositionNow = true;

        // see Simple Scroll View
        yield return null;

        // Centering waits one frame so the grid has repositioned first.
        CenterOn(target);
    }

    private void CenterOn(int target)
    {
        // Codes not in the reel are ignored, leaving the position unchanged.
        if (items.ContainsKey(target))
        {
            centerOnChild.CenterOn(items[target].transform);
        }
    }
    
    private void ClearReel()
    {
        // Clearing the lookup along with the children keeps entries from pointing at destroyed
        // objects.
        items.Clear();
        NGUITools.DestroyChildren(grid.transform);
    }
}
