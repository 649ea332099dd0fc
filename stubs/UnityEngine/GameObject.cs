// Stand-in for Unity's UnityEngine.GameObject: components, activation and the scene it lives in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public Transform transform { get; internal set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag { get; set; }
        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        // Prefab assets are made outside the scene: no lifecycle, no frames.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene)
            {
                this.inScene = true;
                EngineLoop.objects.Add(this);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (inScene && was != activeInHierarchy) Propagate(this, !was);
        }

        // Runs OnEnable (Awake first if due) or OnDisable down the part of the hierarchy that changed.
        internal static void Propagate(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                if (nowActive) mb.Activate();
                else mb.Deactivate();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Propagate(child.gameObject, nowActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform)) ReplaceTransform((Transform)Activator.CreateInstance(type, true));
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)c).Activate();
            return c;
        }

        // A RectTransform takes the Transform's place, keeping parent, children, position and scale.
        void ReplaceTransform(Transform replacement)
        {
            Transform old = transform;
            replacement.gameObject = this;
            replacement.localPosition = old.localPosition;
            replacement.localScale = old.localScale;
            replacement.parentT = old.parentT;
            replacement.children = old.children;
            foreach (Transform child in replacement.children) child.parentT = replacement;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = replacement;
            components[components.IndexOf(old)] = replacement;
            transform = replacement;
            old.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T) return (T)(object)c;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && EngineLoop.Call(c, methodName)) received = true;
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void RemoveComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            // Removing a script calls no OnDestroy here, unlike Unity.
            if (mb != null) mb.Deactivate();
            components.Remove(c);
            c.destroyed = true;
        }

        // Copies this object and its children, outside the scene; components are shallow copies.
        internal GameObject CloneTree()
        {
            GameObject go = new GameObject(name, false);
            go.tag = tag;
            go.activeSelf = activeSelf;
            go.components.Clear();
            foreach (Component c in components)
            {
                Component copy = c.CloneFor(go);
                go.components.Add(copy);
                if (copy is Transform) go.transform = (Transform)copy;
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.CloneTree();
                childCopy.transform.parentT = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        internal void EnterScene()
        {
            Register(this);
            if (activeInHierarchy) Propagate(this, true);
        }

        static void Register(GameObject go)
        {
            if (!go.inScene)
            {
                go.inScene = true;
                EngineLoop.objects.Add(go);
            }
            foreach (Transform child in go.transform.children) Register(child.gameObject);
        }

        internal void DestroyTree()
        {
            // Scripts get OnDisable here but never OnDestroy, which Unity calls on each destroyed
            // script that was awoken.
            if (inScene && activeInHierarchy) Propagate(this, false);
            Transform parent = transform.parentT;
            if (parent != null) parent.children.Remove(transform);
            transform.parentT = null;
            Forget(this);
        }

        static void Forget(GameObject go)
        {
            // Removed before marking: a destroyed Object equals null, also inside list lookups.
            EngineLoop.objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Forget(child.gameObject);
        }
    }
}
