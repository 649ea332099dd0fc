// Stand-in for Unity's TMPro.TextMeshProUGUI: a rich-text UI label.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; } = "";
    }
}
