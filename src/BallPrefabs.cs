/*
 * Sets up one ball shop entry. It shows the given sprite and price and turns on the three locked
 * overlays only when index is missing from the saved ballUnlockArr. It marks the entry selected
 * when ball_index equals index and wires its Button to pass index to onClick.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace mygame
{
    /// <summary>
    /// One ball shop item: locked look unless the ball is in ballUnlockArr, selected when it is ball_index.
    /// </summary>
    public class BallPrefabs : MonoBehaviour
    {
        public int index;
        public GameObject bg_deactive;
        public GameObject bg_price_deactive;
        public GameObject ball_deactive;
        public GameObject ballSelect;
        public Image ballImage;
        public Text priceText;

        public void setItem(int index, int price, Sprite image, Action<int> onClick)
        {
            this.index = index;
            ballImage.sprite = image;
            priceText.text = price.ToString();
            bool locked = !CollectionPref.getPrefsXArr("ballUnlockArr").Contains(index);
            bg_deactive.SetActive(locked);
            bg_price_deactive.SetActive(locked);
            ball_deactive.SetActive(locked);
            // An unset ball_index reads as 0, so ball 0 shows as selected by default.
            ballSelect.SetActive(PlayerPrefs.GetInt("ball_index") == index);
            GetComponent<Button>().onClick.AddListener(() => onClick(index));
        }
    }
}
