// Stand-in for Unity's UnityEngine.Sprite: a picture cut from a texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = "" };
        }
    }
}
