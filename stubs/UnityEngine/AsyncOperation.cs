// Stand-in for Unity's UnityEngine.AsyncOperation: work that finishes later.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool done;
        internal int doneAtFrame = -1;

        public bool isDone
        {
            get { return done || (doneAtFrame >= 0 && EngineLoop.frameCount >= doneAtFrame); }
        }
    }
}
