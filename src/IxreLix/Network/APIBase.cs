/*
 * Sends requests to a server and turns the JSON replies into typed results or error callbacks.
 * VerifyPurchaseTransaction is a coroutine: it builds a JSON body, yields through PostTextFromWww
 * until the post ends, then sends transport failures to the error handler and passes the reply
 * text to ParseResponse. ParseResponse validates and parses the text, logs any debugMessage, and
 * checks for an rpcError object with HandleError. Only when no error is reported does it call
 * success and RaiseResponded. Small helpers convert lists and ints into shapes that JSON or
 * callers expect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
namespace IxreLix.Network
{
    public partial class API : APIInterface
    {
        public IEnumerator VerifyPurchaseTransaction(
            int userId,
            int characterId,
            string productId,
            Action<VerifyPurchaseTransactionResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            const string path = "/cp_sales/verify_purchase_transaction";

            var args = new JsonData();
            args["userId"] = userId;
            args["characterId"] = characterId;
            args["productId"] = productId;

            string resultText = null;
            string errorText = null;
            // The two lambdas capture the reply or the failure text, and each yielded step is
            // passed on so the caller's coroutine waits for the post to finish.
            foreach (var x in this.PostTextFromWww(
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => resultText = x,
                x => errorText = x))
                yield return x;

            // A null handler falls back to the class-wide ErrorHandler, so every later path has a
            // handler to invoke.
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // Code -1 marks a transport failure. The URL, request body and raw error are
                // appended to the message only in debug builds.
                error.Invoke(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }
            ParseResponse(
                "VerifyPurchaseTransaction",
                resultText,
                jsonData => new VerifyPurchaseTransactionResponse
                {
                    Status = (int)jsonData.GetValueOrDefault("status")
                },
                success,
                error);
        }

        private static JsonData ToJson<T>(List<T> list)
        {
            var jsonData = new JsonData();
            var count = list.Count;
            if (count > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    jsonData.Add(list[i]);
                }
            }
            else
            {
                // Adding and then clearing an element turns the JsonData into an array with no
                // items, so an empty list becomes an empty JSON array instead of an untyped value.
                jsonData.Add(0);
                jsonData.Clear();
            }
            return jsonData;
        }

        private void ParseResponse<T>(string methodName, string jsonText, Func<JsonData, T> parser, Action<T> success, RpcErrorHandler error)
        {
            Log(methodName + " responded " + jsonText);

            try
            {
                var jsValidString = Validate(jsonText);
                JsonData jsonData = JsonMapper.ToObject(jsValidString);

                HandleDebugMessage(jsonData, Log);
                // When HandleError returns true it has already invoked error, so success is
                // skipped.
                var hasError = HandleError(jsonData, error);
                if (!hasError)
                {
                    success(parser(jsonData));
                    RaiseResponded(jsonData);
                }
            }
            catch (JsonException)
            {
                // Code -100 separates parse failures from transport failures, which use -1.
                error(RESTART, -100, "Json parse Error" + "\n" + jsonText, null);
            }
        }

        /// <summary>
        /// Returns false when rpcError or its errorType is absent, so a reply whose rpcError has no
        /// errorType is treated as success. Otherwise a missing code defaults to -1, a missing
        /// message to empty, and a missing targetScene to null.
        /// </summary>
        public static bool HandleError(JsonData jsonData, RpcErrorHandler error)
        {
            JsonData rpceObj;
            if (!(jsonData.TryGetValue("rpcError", out rpceObj)))
            {
                return false;
            }
            JsonData errorTypeObj;
            if (!(rpceObj.TryGetValue("errorType", out errorTypeObj)))
            {
                return false;
            }
            var errorType = (string)errorTypeObj;
            var code = -1;
            JsonData codeObj;
            if (rpceObj.TryGetValue("code", out codeObj))
            {
                code = (int)codeObj;
            }
            var message = string.Empty;
            JsonData messageObj;
            if (rpceObj.TryGetValue("message", out messageObj))
            {
                message = (string)messageObj;
            }
            JsonData targetSceneObj;
            string targetScene = null;
            if (rpceObj.TryGetValue("targetScene", out targetSceneObj))
            {
                targetScene = (string)targetSceneObj;
            }
            error(errorType, code, message, targetScene);
            return true;
        }

        public static void HandleDebugMessage(JsonData jsonData, Action<string> logger)
        {
            JsonData messageObj;
            if (jsonData.TryGetValue("debugMessage", out messageObj))
            {
                logger((string)messageObj);
            }
        }

        /// <summary>
        /// Each of these helpers returns the int unchanged, widened implicitly to the requested
        /// type.
        /// </summary>
        private static double? ToNullableDouble(int i)
        {
            return i;
        }

        private static double ToDouble(int i)
        {
            return i;
        }

        private static int? ToNullableInt(int i)
        {
            return i;
        }
    }
}
