/*
 * Keeps the player's star balance in the PlayerPrefs key "num_stars". Buying adds to the balance;
 * spending subtracts and clamps at zero, so spending 50 from 30 leaves 0. After each save, both
 * refresh the home scene's star display through HomeScene.Instance, then pass the new total to
 * subscribers.
 */
using System;
using UnityEngine;

namespace Game.Common {
    public class StarsSystem : MonoBehaviour {
        private System.Action<int> onStarsUpdated;

        public void BuyStars(int amount) {
            // GetInt returns 0 when the key has not been saved yet.
            int currentStars = PlayerPrefs.GetInt("num_stars");
            currentStars += amount;
            PlayerPrefs.SetInt("num_stars", currentStars);
            Game.Scene.HomeScene.Instance.UpdatePointStar();
            if (onStarsUpdated != null) {
                onStarsUpdated(currentStars);
            }
        }

        public void SpendStars(int amount) {
            int currentStars = PlayerPrefs.GetInt("num_stars");
            currentStars -= amount;
            if (currentStars < 0) {
                currentStars = 0;
            }
            PlayerPrefs.SetInt("num_stars", currentStars);
            Game.Scene.HomeScene.Instance.UpdatePointStar();
            if (onStarsUpdated != null) {
                onStarsUpdated(currentStars);
            }
        }
        /// <summary>
        /// Subscribing the same callback twice causes it to be called twice per update.
        /// </summary>
        public void Subscribe(Action<int> callback) {
            onStarsUpdated += callback;
        }
        public void Unsubscribe(Action<int> callback) {
            if (onStarsUpdated != null) {
                onStarsUpdated -= callback;
            }
        }
    }
}
