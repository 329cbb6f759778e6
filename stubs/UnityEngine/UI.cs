// Stand-in for Unity's UI components (not rebuilt): only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color (1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        float fill = 1;

        public float fillAmount { get => fill; set => fill = Mathf.Clamp01 (value); }
    }
}
