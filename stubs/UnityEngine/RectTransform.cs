// Stand-in for Unity's UnityEngine.RectTransform: a Transform with a UI size and anchored position.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
    }
}
