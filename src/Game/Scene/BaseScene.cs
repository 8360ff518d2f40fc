namespace Game.Scene
{
    using System;
    using Game.Core;
    using UnityEngine;

    /// <summary>
    /// Base for scenes: opens a popup from Resources under the scene's object, with the dim panel
    /// behind it when asked.
    /// </summary>
    public class BaseScene : MonoBehaviour
    {
        public GameObject darkBackground;
        protected Popup currentPopup;

        public void OpenPopup<T>(string path, Action<T> onOpened, bool darkenBackground) where T : Popup
        {
            GameObject popupObj = Instantiate(Resources.Load<GameObject>(path), transform);
            T popup = popupObj.GetComponent<T>();
            popup.parentScene = this;
            currentPopup = popup;
            if (onOpened != null)
            {
                onOpened(popup);
            }
            if (darkenBackground)
            {
                darkBackground.SetActive(true);
            }
        }

        public void ClosePopup()
        {
            currentPopup = null;
            darkBackground.SetActive(false);
        }
    }
}
