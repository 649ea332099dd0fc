// Stand-in for Unity's UnityEngine.BoxCollider2D: a click area sized by its transform's scale.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size { get; set; } = Vector2.one;

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.LossyScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0f));
            }
        }
    }
}
