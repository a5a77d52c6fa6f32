// Stand-in for Unity's immediate-mode GUI types (UnityEngine): nothing is drawn; styles hold what is set.
namespace UnityEngine
{
    public enum FontStyle { Normal = 0 }

    public sealed class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
