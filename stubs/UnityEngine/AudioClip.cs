// Stand-in for Unity's UnityEngine.AudioClip: a sound known by name only.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
