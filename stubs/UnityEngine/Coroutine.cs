// Stand-in for Unity's UnityEngine.Coroutine: the handle StartCoroutine returns.
namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }
}
