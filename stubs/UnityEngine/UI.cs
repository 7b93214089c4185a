// A stand-in for the Unity engine (a host, not rebuilt): the UI components that the scripts write to.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }
}
