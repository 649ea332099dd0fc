// Stand-in for Unity's UnityEngine.YieldInstruction: what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
