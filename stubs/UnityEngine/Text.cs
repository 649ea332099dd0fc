// Stand-in for Unity's UnityEngine.UI.Text: a label; each character is 10 units wide.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";

        public float preferredWidth
        {
            get { return text == null ? 0f : 10f * text.Length; }
        }
    }
}
