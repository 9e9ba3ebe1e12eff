// Stand-in for the engine's immediate-mode GUI (UnityEngine.GUI, GUISkin, GUIStyle, GUIContent).
// Nothing is rendered: each call records what it draws in Engine.Drawn, with its rectangle on the
// screen after group and window offsets; a Button is true in the frame whose click falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public static GUIStyle none = new GUIStyle();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIContent
    {
        public string text = "";
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static GUISkin current;
        static Vector2 offset;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        /// <summary>Set to null, it gives a default skin.</summary>
        public static GUISkin skin { get => current ?? (current = new GUISkin()); set => current = value; }

        internal static void Begin()
        {
            offset = new Vector2(0, 0);
            groups.Clear();
        }

        static bool Draw(string kind, Rect r, string text)
        {
            var onScreen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            Engine.Drawn.Add(new Drawn { kind = kind, rect = onScreen, text = text });
            return Input.click is Vector2 p && onScreen.Contains(p);
        }

        public static void Box(Rect position, string text) => Draw("Box", position, text);
        public static void Box(Rect position, GUIContent content) => Draw("Box", position, content.text);
        public static void Box(Rect position, Texture image, GUIStyle style) => Draw("Box", position, image?.name);
        public static void Label(Rect position, string text) => Draw("Label", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text);
        public static void Label(Rect position, Texture image, GUIStyle style) => Draw("Label", position, image?.name);
        public static bool Button(Rect position, string text) => Draw("Button", position, text);
        public static bool Button(Rect position, GUIContent content, GUIStyle style) => Draw("Button", position, content.text);

        /// <summary>Adds the typed text, up to maxLength characters.</summary>
        public static string TextField(Rect position, string text, int maxLength)
        {
            text += Input.typed;
            Input.typed = "";
            if (text.Length > maxLength) text = text.Substring(0, maxLength);
            Draw("TextField", position, text);
            return text;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup() => offset = groups.Pop();

        /// <summary>Draws the title and calls the function inside the window's rectangle.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw("Window", clientRect, text);
            BeginGroup(clientRect);
            func(id);
            EndGroup();
            return clientRect;
        }

        public static void SetNextControlName(string name) { }
        public static void FocusControl(string name) { }
        public static void DragWindow(Rect position) { }
    }
}
