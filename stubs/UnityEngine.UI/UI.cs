// Stand-in for the Unity engine's UI (UnityEngine.UI): Image, Text and Button hold what they show;
// nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : UIBehaviour
    {
        public string text = "";
    }

    public class Button : UIBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
