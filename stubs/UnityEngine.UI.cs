// Stand-in for Unity's UI (UnityEngine.UI): the Text, Image and Button members the scripts use. A button's
// click list is wired by the scenes (stubs/Scenes.cs), as the inspector would, and pressed by the player.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
        internal Action onClick;
    }
}
