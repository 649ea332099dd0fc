// Stand-in for Unity's UnityEngine.Component: a part attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        // Shallow copy for Instantiate, attached to the clone's GameObject.
        internal virtual Component CloneFor(GameObject go)
        {
            // References into the copied hierarchy keep pointing at the originals, while Unity's
            // Instantiate remaps them to the clone.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            copy.destroyed = false;
            return copy;
        }
    }
}
