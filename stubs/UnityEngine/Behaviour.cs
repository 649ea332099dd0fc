// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb == null || !gameObject.inScene || !gameObject.activeInHierarchy) return;
                if (value) mb.Activate();
                else mb.Deactivate(false);
            }
        }
    }
}
