/*
 * Wraps the stamp list and stamp position web calls. Each method builds a task on the shared
 * WebAPI interface, attaches a completion callback and passes it to StartTask with a lambda that
 * repeats the same call with the same arguments.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;

public static class StampAPIHelper
{
    /// <summary>
    /// Takes the current character's Id from WebAPIManager and delegates to the overload below.
    /// </summary>
    public static void LoadStampList(Action<List<StampInfo>, int> afterAction = null)
    {
        var webApiManager = WebAPIManager.GetInstance();

        LoadStampList(webApiManager.CharacterInfo.Id, afterAction);
    }

    public static void LoadStampList(int characterId, Action<List<StampInfo>, int> afterAction = null)
    {
        var webApiManager = WebAPIManager.GetInstance();
        var webApi = webApiManager.WebAPI;

        var task = webApi.Interface.ListStampsAsync(characterId).OnComplete(t =>
        {
            // The listener runs only when the task reports IsCompleted and a listener was given;
            // otherwise the result is dropped.
            if (t.IsCompleted && afterAction != null) {
                afterAction(t.Result.Stamps, t.Result.MaxExistStampCount);
            }
        });

        webApi.StartTask(task, () => LoadStampList(characterId, afterAction), true, false);
    }

    public static void SaveStampPosition(List<int?> stampCodes, Action<bool> onComplete = null)
    {
        var webApiManager = WebAPIManager.GetInstance();
        var webApi = webApiManager.WebAPI;

        // Saves for the current character. When called from StampEquipPresenter, the list is
        // ordered by slot, so index i holds the code for slot i, or null for an empty slot.
        var task = webApi.Interface.SaveStampPositionAsync(webApiManager.CharacterInfo.Id, stampCodes).OnComplete(t =>
        {
            if (onComplete != null)
            {
                onComplete(t.Result.Success.Value);
            }
        });

        webApi.StartTask(task, () => SaveStampPosition(stampCodes, onComplete), true, false);
    }
}
