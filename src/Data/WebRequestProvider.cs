/*
 * Fetches a URL with UnityWebRequest, polling with Task.Yield until it completes, and returns the
 * body text without checking the result code.
 */
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace Data
{
    public class WebRequestProvider
    {
        public async Task<string> GetResult(string url)
        {
            using UnityWebRequest request = UnityWebRequest.Get(url);

            var asyncOp = request.SendWebRequest();
            while (!asyncOp.isDone)
                await Task.Yield();
               
            return request.downloadHandler.text;
        }
    }
}
