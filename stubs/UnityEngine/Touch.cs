// Stand-in for Unity's UnityEngine.Touch: a finger on the screen; the host sets its position.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
