// Stand-in for Unity's UnityEngine.UI.Image: a UI picture.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}
