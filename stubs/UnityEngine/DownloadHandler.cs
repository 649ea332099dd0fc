// Stand-in for Unity's UnityEngine.Networking.DownloadHandler: the body of a response.
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
}
