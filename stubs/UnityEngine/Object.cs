// Stand-in for Unity's UnityEngine.Object: names, Instantiate, Destroy and Unity's null comparison.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            return Spawn(original, null, false, Vector3.zero);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Spawn(original, parent, false, Vector3.zero);
        }

        /// <summary>
        /// Here and in the generic overload the rotation is ignored, while Unity gives the clone
        /// that rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Spawn(original, null, true, position);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Spawn(original, null, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Spawn(original, parent, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Spawn(original, null, true, position);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            EngineLoop.ScheduleDestroy(obj, EngineLoop.time + t);
        }

        // A GameObject (or a component's GameObject) is cloned with its hierarchy and enters the scene.
        static Object Spawn(Object original, Transform parent, bool atPosition, Vector3 position)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)original).gameObject;
            if (source == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                return copy;
            }

            // The clone keeps the source's name, while Unity appends (Clone) to it.
            GameObject clone = source.CloneTree();
            if (parent != null) clone.transform.SetParent(parent, false);
            else clone.transform.localPosition = atPosition ? position : source.transform.position;
            clone.EnterScene();

            if (original is Component) return clone.components[source.components.IndexOf((Component)original)];
            return clone;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // A Transform is removed like any other component, while Unity refuses to destroy a
            // Transform and logs an error.
            if (obj is GameObject) ((GameObject)obj).DestroyTree();
            else if (obj is Component) ((Component)obj).gameObject.RemoveComponent((Component)obj);
            else obj.destroyed = true;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
