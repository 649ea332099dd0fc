// Stand-in for Unity's UnityEngine.YieldInstruction, WaitForSeconds and Coroutine: what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }
}
