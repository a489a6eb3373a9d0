// Stand-in for UnityEngine.UI.Text and the TextAnchor and FontStyle enums: the text, font and
// layout settings of a UI label. Data only: the text is kept so a run can read it.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5 }

    public enum FontStyle { Normal = 0, Bold = 1 }
}

namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle = FontStyle.Normal;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }
}
