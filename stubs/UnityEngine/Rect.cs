// Stand-in for Unity's UnityEngine.Rect: a rectangle given by position and size.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        internal Vector2 position;
        Vector2 size;

        public Rect(Vector2 position, Vector2 size)
        {
            this.position = position;
            this.size = size;
        }

        public float width { get { return size.x; } }
        public float height { get { return size.y; } }
    }
}
