// Stand-in for UnityEngine.WWW (the Unity engine is not part of this project): a real HTTP request through
// System.Net.Http. The request starts at construction; isDone waits for its answer, so a coroutine that polls
// it has the answer on the same frame, whatever the network's timing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task<HttpResponseMessage> request;
        byte[] body;
        string errorText;
        Dictionary<string, string> headers;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            HttpRequestMessage message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
            {
                message.Content = new ByteArrayContent(postData);
                message.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> h in headers)
                {
                    if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                    {
                        message.Content.Headers.Remove(h.Key);
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
            }
            request = client.SendAsync(message);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get
            {
                Finish();
                return true;
            }
        }

        /// <summary>
        /// This stub only ever gives 0 or 1, by whether the request task has completed, unlike
        /// Unity, which reports fractional download progress.
        /// </summary>
        public float progress
        {
            get { return request.IsCompleted ? 1f : 0f; }
        }

        /// <summary>
        /// This stub repeats the download value here, while Unity tracks upload progress on its
        /// own.
        /// </summary>
        public float uploadProgress
        {
            get { return progress; }
        }

        public string error
        {
            get
            {
                Finish();
                return errorText;
            }
        }

        public byte[] bytes
        {
            get
            {
                Finish();
                return body ?? new byte[0];
            }
        }

        /// <summary>
        /// This stub always decodes as UTF-8, unlike Unity, which uses the charset named in the
        /// response's Content-Type when there is one.
        /// </summary>
        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Dictionary<string, string> responseHeaders
        {
            get
            {
                Finish();
                return headers ?? new Dictionary<string, string>();
            }
        }

        void Finish()
        {
            if (body != null || errorText != null) return;
            try
            {
                HttpResponseMessage response = request.GetAwaiter().GetResult();
                body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key.ToUpperInvariant(), h => string.Join(",", h.Value));
                headers["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                if (!response.IsSuccessStatusCode) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                body = new byte[0];
                errorText = e.GetBaseException().Message;
            }
        }
    }
}
