// Stand-in for Unity's UnityEngine.WWW: a real HTTP GET (System.Net.Http) started by the constructor.
// A coroutine that yields it resumes the next frame with the request finished (that frame waits for it).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;

        public WWW(string url)
        {
            request = Get(url);
        }

        static async Task<string> Get(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            catch (Exception) { return ""; }
        }

        public bool isDone { get { return request.IsCompleted; } }
        // The body of the answer; empty until done, and on failure.
        public string text { get { return isDone ? request.Result : ""; } }

        internal bool WaitDone() { request.Wait(); return true; }
    }
}
