/*
 * Static bridge between the transhipment screens and the shared web API. Each request method takes
 * the WebAPI from the singleton manager, builds a task from its interface, and attaches a
 * completion handler that unpacks the result into the caller's callback. It then hands the task to
 * StartTask along with a lambda that repeats the same call. The two info accessors just read the
 * user and character data held by the manager.
 */
using System;
using UnityEngine;
using IxreLix.Network;

namespace Transhipment
{
using Solleren.IteratorTasks;
    public static class TranshipmentAPIHelper
    {
        public static IxreLix.Network.UserInfo UserInfo()
        {
            WebAPIManager webApiManager = WebAPIManager.GetInstance();
            return webApiManager.UserInfo;
        }

        public static IxreLix.Network.CharacterInfo CharacterInfo()
        {
            WebAPIManager webApiManager = WebAPIManager.GetInstance();
            return webApiManager.CharacterInfo;
        }

        public static void SaveTranshipmentPassword(string token, Action<bool> onComplete)
        {
            WebAPIManager webApiManager = WebAPIManager.GetInstance();
            WebAPI webApi = webApiManager.WebAPI;
            APIInterface Interface = webApi.Interface;
            Task task = Interface.SaveTranshipmentPasswordAsync(token)
                .OnComplete((t) => {
                    // The callback fires only when the task reports IsCompleted, so a caller
                    // waiting on it gets no call otherwise.
                    if (t.IsCompleted)
                    {
                        onComplete(t.Result.Success.Value);
                    }
                });

            // StartTask receives a lambda that re-enters this method with the same arguments,
            // which builds a fresh task each time it is invoked; all three request methods pass
            // the same named flags.
            webApi.StartTask(task, () => {
                SaveTranshipmentPassword(token, onComplete);
            }, dataLoadReqCtg: true, exclusive: false);
        }

        public static void ConfirmAccount(string code, string token, Action<bool, int, string> onComplete)
        {
            WebAPIManager webApiManager = WebAPIManager.GetInstance();
            WebAPI webApi = webApiManager.WebAPI;
            APIInterface Interface = webApi.Interface;
            Task task = Interface.ConfirmAccountAsync(code, token)
                .OnComplete((t) => {
                    if (t.IsCompleted)
                    {
                        // The level and name from the confirmation result let the UI show which
                        // character the code belongs to before the restore is sent.
                        onComplete(t.Result.Success.Value, t.Result.CharacterLevel, t.Result.CharacterName);
                    }
                });

            webApi.StartTask(task, () => {
                ConfirmAccount(code, token, onComplete);
            }, dataLoadReqCtg: true, exclusive: false);
        }

        public static void RestoreAccount(string code, string token, Action<bool> onComplete)
        {
            // The identifier is read from the login id stored in player prefs, so this overload
            // restores onto the locally stored login.
            RestoreAccount(code, token, Identifier(), onComplete);
        }

        private static string Identifier()
        {
            return PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.LoginId);
        }

        public static void RestoreAccount(string code, string token, string identifier, Action<bool> onComplete)
        {
            WebAPIManager webApiManager = WebAPIManager.GetInstance ();
            WebAPI webApi = webApiManager.WebAPI;
            APIInterface Interface = webApi.Interface;

            Task task = Interface.RestoreAccountAsync(code, token, identifier).OnComplete((t) =>
            {
                if (t.IsCompleted)
                {
                    onComplete(t.Result.Success.Value);
                }
            });

            webApi.StartTask(task, () =>
            {
                // Re-invocation passes the identifier already captured, so a repeat does not read
                // player prefs again.
                RestoreAccount(code, token, identifier, onComplete);
            }, dataLoadReqCtg: true, exclusive: false);
        }
    }
}
