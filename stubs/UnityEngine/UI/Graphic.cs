// Stand-in for UnityEngine.UI.Graphic, RawImage and Image: the colour, raycast switch and
// picture settings of UI elements. Data only: values are kept so a run can read them.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        Color tint = Color.white;
        bool raycast = true;

        public Color color { get { return tint; } set { tint = value; } }
        // Whether the element takes pointer presses.
        public bool raycastTarget { get { return raycast; } set { raycast = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        // The part of the texture shown, in texture coordinates.
        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
    }

    public class Image : Graphic
    {
        public enum Type { Simple = 0, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial360 = 4 }

        float fill = 1f;

        public Sprite sprite;
        public Type type = Type.Simple;
        public FillMethod fillMethod = FillMethod.Radial360;
        public int fillOrigin;

        // The part shown when type is Filled, kept in 0..1.
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}
