// Stand-in for Unity's immediate-mode GUI types (UnityEngine): nothing is drawn; styles hold what is set.
namespace UnityEngine
{
    public enum FontStyle { Normal = 0 }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get { return 16; } }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIContent
    {
        public string text { get; set; }
        public GUIContent() { }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static int depth { get; set; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { }
    }
}
