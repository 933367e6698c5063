// Stand-in for Unity's UI (UnityEngine.UI): colours, images, texts and raw images as plain state;
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color baseColor = Color.white, fadeTarget;
        float fadeEnd = float.PositiveInfinity;

        public Color color
        {
            get => Time.time >= fadeEnd ? fadeTarget : baseColor;
            set { baseColor = value; fadeEnd = float.PositiveInfinity; }
        }

        /// <summary>The colour is the target once the duration has passed.</summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            baseColor = color;
            fadeTarget = targetColor;
            fadeEnd = Time.time + duration;
        }
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class RawImage : Graphic
    {
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }
}
