// Stand-in for Unity's UI Image and Text: no drawing; they keep what they were given.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
