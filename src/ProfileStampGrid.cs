/*
 * Builds one ProfileStampCard for each chat stamp in the item master table and marks the ones
 * whose icon path is in the owned list. It then asks the UIGrid to lay the cards out.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
public class ProfileStampGrid : MonoBehaviour
{
    public void Setup(IEnumerable<string> havingStamps)
    {
        foreach (var master in MasterStamps())
        {
            // Ownership is matched by icon path string, and Contains runs once for each master
            // stamp, so a lazy sequence passed in is re-evaluated every time.
            AddCard(master, havingStamps.Contains(master));
        }
        // Setting repositionNow makes the grid arrange the newly added children; RequireComponent
        // guarantees the UIGrid exists.
        this.GetComponent<UIGrid>().repositionNow = true;
    }

    private IEnumerable<string> MasterStamps()
    {
        return MasterDataManager.Instance.Get<ItemTable>().AllChatStamps().Select(item => item.iconPath);
    }

    private ProfileStampCard AddCard(string path, bool has)
    {
        // Each card is a new child instance of the prefab; earlier cards are not removed.
        var card = NGUITools.AddChild(gameObject, profileStampCardPrefab);
        var stamp = card.GetComponent<ProfileStampCard>();
        stamp.Setup(path, has);
        return stamp;
    }

    [SerializeField]
    private GameObject profileStampCardPrefab;
}
