// Stand-in for Unity's UI (not Unity's code). A Text prints "<object name>: <text> (<colour>)"
// at the end of each frame in which what it shows has changed: its string, its colour, or
// whether it is shown.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        string shown;
        bool printed;

        internal void Show(bool visible)
        {
            string now = visible ? $"{text.Replace("\n", " / ")} ({color})" : "(hidden)";
            if (now == shown) return;
            // Nothing is printed for a text that starts out empty or hidden.
            if (printed || (visible && text != ""))
            {
                Engine.Print($"{name}: {now}");
                printed = true;
            }
            shown = now;
        }
    }
}
