// Stand-in for Unity's UnityEngine.Input and Touch: the host sets the mouse and touch state.
namespace UnityEngine
{
    public static class Input
    {
        public static bool[] mouseButtons = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }

        internal static void Reset()
        {
            mouseButtons = new bool[3];
            mousePosition = Vector3.zero;
            touches = new Touch[0];
        }
    }
}
