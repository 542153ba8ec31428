/*
 * Shows one course's name and its medal holes. SetInfo looks up the course name, then hands each
 * ProfileMedalHole in the array its matching unlocked-hole record, or null when that hole is not
 * unlocked.
 */
using IxreLix.Network;
using UnityEngine;

public class ProfileMedalCard : MonoBehaviour
{
    [SerializeField]
    private UILabel holeName;
    [SerializeField]
    private ProfileMedalHole[] profileMedalHoles;

    public void SetInfo(int courseID, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles)
    {
        SetHoleName(courseID);
        SetHoleInfo(courseID, unlockedHoles);
    }

    public void SetHoleInfo(int courseID, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles)
    {
        foreach (var it in profileMedalHoles)
        {
            var hole = it;
            // A record matches only when course code, hole number and category all agree.
            // List.Find returns the first such record, or null if there is none.
            var info = unlockedHoles.Find(candidate => candidate.GetHoleData().master_course_code == courseID && candidate.GetHoleData().hole_num == hole.holeNum && candidate.GetHoleData().category == hole.holeCategory);
            hole.SetHoleInfo(info);
        }
    }
    private void SetHoleName(int courseID)
    {
        COURSE_DATA course = MasterDataManager.Instance.Get<CourseTable>().Get(courseID);
        holeName.text = course.name;
    }
}
