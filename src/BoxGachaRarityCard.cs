/*
 * Shows one rarity's remaining and total box counts, colouring the remaining count, and shows only
 * the objects that match the selected character's gender.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxGachaRarityCard : Eagle.UI.UIBehaviour
{
    /// <summary>
    /// Index into both lists given to Set, so each list needs more than this many entries.
    /// </summary>
    [SerializeField]
    private int rarity;

    [SerializeField]
    private UILabel contentsLabel;

    [SerializeField]
    private UILabel totalLabel;

    [SerializeField]
    private List<GameObject> maleObjects = new List<GameObject>();

    [SerializeField]
    private List<GameObject> femaleObjects = new List<GameObject>();

    [SerializeField]
    private string contentsFormat = "{0}";

    [SerializeField]
    private string totalFormat = "/{0}";
    
    /// <summary>
    /// Reads both lists at this card's rarity. For example, with rarity 2, contents [5, 3, 1] and
    /// totals [10, 6, 2], the labels become "1" and "/2" using the default formats. The colour
    /// comes from GachaColor with the remaining and total counts.
    /// </summary>
    public void Set(List<int> boxContents, List<int> boxTotal)
    {
        contentsLabel.text = string.Format(contentsFormat, boxContents[rarity]);
        totalLabel.text = string.Format(totalFormat, boxTotal[rarity]);
        contentsLabel.color = GachaColor.Get(boxContents[rarity], boxTotal[rarity]);

        var gender = WebAPIManager.GetInstance().CharacterInfo.Gender;
        // A gender value that is neither MALE nor FEMALE hides both object sets.
        foreach (var obj in maleObjects)
        {
            obj.SetActive(gender == (int)IxreLix.Network.GENDER.MALE);
        }

        foreach (var obj in femaleObjects)
        {
            obj.SetActive(gender == (int)IxreLix.Network.GENDER.FEMALE);
        }
    }
}
