/*
 * On save, refreshes HomeScene's buttons when the popup was opened from a HomeScene, then closes.
 * On close, it only closes. Awake and Start just defer to Popup.
 */
using UnityEngine;
using Game.Core;

namespace Game.Popups
{
    public class BallShopPopup : Game.Core.Popup
    {
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
        }

        public void OnCloseButtonPressed()
        {
            Close();
        }
        public void OnSaveButtonPressed()
        {
            var parent = parentScene as global::Game.Scene.HomeScene;
            if(parent != null)
            {
                parent.UpdateButtons();
            }
            Close();
        }
    }
}
