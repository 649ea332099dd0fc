// Stand-in for Unity's UnityEngine.Quaternion: only the identity rotation is used.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
    }
}
