// Stand-in for Unity's UnityEngine.Mathf: the math helpers the scripts call.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Min(float a, float b) { return a < b ? a : b; }
    }
}
