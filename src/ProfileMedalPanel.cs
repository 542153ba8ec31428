/*
 * Fills the profile medal page: two summary labels and one ProfileMedalCard per course, each
 * loaded as a child of the grid.
 */
using System.Collections.Generic;
using UnityEngine;

using IxreLix.Network;
using Eagle.UI;
using CharacterInfo = IxreLix.Network.CharacterInfo;

public class ProfileMedalPanel : UIBehaviour
{

    public void SetInfo(CharacterInfo characterInfo, int holeCount, int unlockedHoleCount, List<CharacterHoleInfo> unlockedHoles)
    {
        SetSingleMedalLabel(characterInfo, holeCount);
        SetSingleHoleLabel(unlockedHoleCount, holeCount);
        SetHoleInfo(unlockedHoles);
    }
    public void SetHoleInfo(List<CharacterHoleInfo> unlockedHoles)
    {
        // Course IDs run from 1 to CharacterHoleInfo.lastCourseId inclusive. Each call loads new
        // cards, and nothing here removes earlier ones.
        for (int courseID = CharacterHoleInfo.lastCourseId, i = 0; i < courseID; i++)
        {
            AddCard(i + 1, unlockedHoles);
        }
    }

    private void SetSingleMedalLabel(CharacterInfo characterInfo, int holeCount)
    {
        // The maximum is three medals per hole, e.g. 18 holes gives "n / 54", matching the three
        // medal objects each hole can show.
        singleMedalLabel.text = string.Format("{0} / {1}", characterInfo.MedalCount.ToString(), holeCount * 3);
    }

    private void SetSingleHoleLabel(int unlockedHoleCount, int holeCount)
    {
        singleHoleLabel.text = string.Format("{0} / {1}", unlockedHoleCount, holeCount);
    }

    private void AddCard(int courseID, List<CharacterHoleInfo> unlockedHoles)
    {
        // The card is loaded from a fixed resource path under the grid's transform, then given its
        // course ID.
        GameObject card = LoadChildUIFromPath(grid.transform, "UIs/ProfileHUD/Profile Medal HoleSet Card");

        card.GetComponent<ProfileMedalCard>().SetInfo(courseID, unlockedHoles);
    }

    [SerializeField]
    private UILabel singleMedalLabel;
    [SerializeField]
    private UILabel singleHoleLabel;

    [SerializeField]
    private UIGrid grid;
    [SerializeField]
    private GameObject profileMedalCard;
}
