// Stand-in for the Unity engine: WWW, an HTTP request (GET, or POST when there is post data) run in the background.
// A coroutine that yields it waits until it is done. responseHeaders has upper-case names and "STATUS" holds the
// status line, as in the engine; error is set for a failed request or a status of 400 and above.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task request;
        byte[] body = new byte[0];
        string failure;
        Dictionary<string, string> headers = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            request = Send(url, postData, headers ?? new Dictionary<string, string>());
        }

        async Task Send(string url, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            try
            {
                var message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) message.Content = new ByteArrayContent(postData);
                foreach (var h in requestHeaders)
                    if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var received = new Dictionary<string, string>();
                    received["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (var h in response.Headers.Concat(response.Content.Headers))
                        received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    headers = received;
                    if ((int)response.StatusCode >= 400) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone ? body : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Dictionary<string, string> responseHeaders { get { return isDone ? headers : new Dictionary<string, string>(); } }
        // There is no image decoder: the texture is a blank 8x8, as the engine gives for data it cannot decode.
        public Texture2D texture { get { return new Texture2D(8, 8, TextureFormat.RGBA32, false); } }
    }
}
