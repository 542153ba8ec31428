/*
 * Shows up to three medals and a hole-in-one marker for one hole, based on the stroke record in
 * the CharacterHoleInfo it is given.
 */
using IxreLix.Network;
using UnityEngine;

public class ProfileMedalHole : MonoBehaviour
{
    /// <summary>
    /// Gives 0 both when no hole info is set and when the info has no stroke record, so 0 means
    /// there is nothing to show.
    /// </summary>
    public int StrokeRecord { get { return holeInfo == null || holeInfo.StrokeRecord == null ? 0 : holeInfo.StrokeRecord.Value; } }

    public int holeNum;

    public HOLE_CATEGORY holeCategory;

    private CharacterHoleInfo holeInfo;

    private GameObject medalNormal00;
    private GameObject medalNormal01;
    private GameObject medalNormal02;
    private GameObject holeInOneObj;



    private void Awake()
    {
        medalNormal00 = transform.FindChild("Medal Normal00").gameObject;
        medalNormal01 = transform.FindChild("Medal Normal01").gameObject;
        medalNormal02 = transform.FindChild("Medal Normal02").gameObject;
        holeInOneObj = transform.FindChild("Hole In One").gameObject;

        medalNormal00.SetActive(false);
        medalNormal01.SetActive(false);
        medalNormal02.SetActive(false);
        holeInOneObj.SetActive(false);
    }

    public void SetHoleInfo(CharacterHoleInfo holeInfo)
    {
        this.holeInfo = holeInfo;
        UpdateMedal();
    }

    public void UpdateMedal()
    {
        // Returning here leaves the medal objects in whatever state they already had; right after
        // Awake they are all hidden.
        if (StrokeRecord == 0)
            return;

        HOLE_DATA holeData = holeInfo.GetHoleData();

        holeInOneObj.SetActive(StrokeRecord == 1);
        // The thresholds are par-1, par-2 and par-3, each raised to at least 1. For example, par 5
        // in 3 strokes shows two medals, and on par 3 a hole in one shows all three.
        medalNormal00.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 1));
        medalNormal01.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 2));
        medalNormal02.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 3));
    }
}
