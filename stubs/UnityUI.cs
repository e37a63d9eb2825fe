// Stand-in for Unity's UI package, UnityEngine.UI (not Unity): the text, button and image
// components with the members the game's scripts set. Nothing is drawn; the host's show prints them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
