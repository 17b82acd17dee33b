// Stand-in for the engine's UI (UnityEngine.UI): the text and the image fill that src/ sets, drawn nowhere.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
