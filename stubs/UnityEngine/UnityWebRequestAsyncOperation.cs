// Stand-in for Unity's UnityEngine.Networking.UnityWebRequestAsyncOperation: done when the request ends.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }
}
