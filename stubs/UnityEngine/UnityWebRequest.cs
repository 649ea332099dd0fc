// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: a real HTTP GET through HttpClient, run in the background.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        readonly string url;

        public int timeout { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; private set; } = new DownloadHandler();

        UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation operation = new UnityWebRequestAsyncOperation { webRequest = this };
            Task.Run(() => Fetch(operation));
            return operation;
        }

        void Fetch(UnityWebRequestAsyncOperation operation)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // A timeout of 0 leaves HttpClient's 100-second default in force here. In
                    // Unity, 0 means no timeout at all.
                    if (timeout > 0) client.Timeout = TimeSpan.FromSeconds(timeout);
                    using (HttpResponseMessage response = client.GetAsync(url).Result)
                    {
                        downloadHandler.text = response.Content.ReadAsStringAsync().Result ?? "";
                        responseCode = (long)response.StatusCode;
                        if (responseCode >= 400)
                        {
                            isHttpError = true;
                            error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Exception cause = e is AggregateException ? e.InnerException : e;
                isNetworkError = true;
                responseCode = 0;
                error = cause is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            operation.done = true;
        }

        /// <summary>
        /// Nothing is released here, unlike Unity's Dispose, which frees the request's native
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
