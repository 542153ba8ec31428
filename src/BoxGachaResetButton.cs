/*
 * Resets a box gacha after the player confirms. OnClick opens a yes/no dialog whose yes action is
 * ResetBoxGacha. That method sends the reset for the code that matches the character's gender. On
 * success it refreshes the detail panel, shows a notice and reloads the gacha scene.
 */
using IxreLix.Network;
using Solleren.IteratorTasks;
using Eagle;
using Eagle.UI;
using UnityEngine;

public class BoxGachaResetButton : UIBehaviour
{
    [SerializeField]
    private Gacha gacha;

    [SerializeField]
    private BoxGachaDetail detail;

    [SerializeField]
    public int gachaCodeMale;
    
    [SerializeField]
    public  int gachaCodeFemale;

    /// <summary>
    /// Filled in each time a reset is sent, with the code chosen for the character's gender.
    /// </summary>
    public int gachaCode;

    public void OnClick()
    {
        YesNoDialogPanel.Open(
            TextManager.GetString("BOX_GACHA_RESET_TITLE"),
            TextManager.GetString("BOX_GACHA_RESET_BEFORE"),
            ResetBoxGacha,
            null);
    }

    void ResetBoxGacha()
    {
        var webApiManager = WebAPIManager.GetInstance();

        var webApi = webApiManager.WebAPI;
        var client = webApi.Interface;

        // Any gender value other than MALE uses the female code.
        gachaCode = WebAPIManager.GetInstance().CharacterInfo.Gender == (int)GENDER.MALE ? gachaCodeMale : gachaCodeFemale;
        var task = client.BoxGachaResetAsync(
                    webApiManager.UserInfo.SelectedCharacterId,
                    gachaCode)
                .OnComplete(t =>
                {
                    if (t.IsCompleted)
                    {
                        // The detail view is refreshed before the gacha scene is reloaded below.
                        detail.OnResetGacha();
                        YesNoDialogPanel.Open(
                            TextManager.GetString("BOX_GACHA_RESET_TITLE"),
                            TextManager.GetString("BOX_GACHA_RESET_AFTER"),
                            null,
                            null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);                        
                        SceneSelector.LoadGacha(0);
                    }
                });
        // The method passes itself as the StartTask callback, so a rerun recomputes the gacha code
        // and resends the reset.
        webApi.StartTask(task, ResetBoxGacha);
    }
}
