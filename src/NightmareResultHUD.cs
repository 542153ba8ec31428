/*
 * Shows a nightmare stage result from the shared CharacterHoleInfo. When the result UI reports it
 * is done, the code either returns to the nightmare scene or continues the stage on the next hole.
 */
using UnityEngine;
using Eagle;
using IxreLix.Network;

public class NightmareResultHUD : MonoBehaviour
{
    [SerializeField]
    private NightmareResultUI resultUI;
    
    public void Show()
    {
        CharacterHoleInfo holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        resultUI.Show(holeInfo.NightmareStageResultData, OnFinishResult);
    }

    private void OnFinishResult()
    {
        CharacterHoleInfo holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        NIGHTMARE_STAGE_HOLE_DATA holeData = holeInfo.NightmareStageHoleData;
        NightmareStageResultData resultData = holeInfo.NightmareStageResultData;
        //ティーから開始しないと、スタミナ消費でクラッシュするので、中断再開でも
        //ちゃんとステージのホール番号と再開データの内容を整合性をとる。
        if (resultData.isStageFinished || resultData.isStageFailed) {
            NightmareResumeData.ClearAll();
            SceneSelector.LoadNightmare();
        } else {
            NightmareResumeData.ClearHoleProgress();
            NightmareResumeData.ClearShotRecord();
            int holeNumber = holeData.hole_number + 1;
            holeInfo.SetNightmareStageHole(holeData.master_nightmare_stage_code, holeNumber);
            SceneSelector.LoadNightmareGolfCourse(holeInfo);
        }
    }
}
