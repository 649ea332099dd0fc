// Stand-in for Unity's UnityEngine.SpriteRenderer: holds the sprite an object shows.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }
}
