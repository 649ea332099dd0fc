// Stand-in for Unity's UnityEngine.MonoBehaviour: script lifecycle, Invoke and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.ScheduleInvoke(this, methodName, EngineLoop.time + time);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        // The object became active in the hierarchy.
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.Call(this, "Awake");
            }
            // enabled is a plain field, so setting it later calls neither OnEnable nor OnDisable
            // as Unity would; only hierarchy changes reach these methods.
            if (enabled && !onEnableCalled && !destroyed)
            {
                onEnableCalled = true;
                EngineLoop.Call(this, "OnEnable");
            }
        }

        // The object left the active hierarchy, which also stops its coroutines.
        internal void Deactivate()
        {
            if (onEnableCalled)
            {
                onEnableCalled = false;
                EngineLoop.Call(this, "OnDisable");
            }
            EngineLoop.StopCoroutines(this);
        }

        internal override Component CloneFor(GameObject go)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(go);
            copy.awoken = false;
            copy.started = false;
            copy.onEnableCalled = false;
            return copy;
        }
    }
}
