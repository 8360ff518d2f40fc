using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace mygame
{
    /// <summary>
    /// One theme shop item: the locked image and price unless the theme is in themeUnlockArr,
    /// selected when it is theme_index.
    /// </summary>
    public class ThemePrefabs : MonoBehaviour
    {
        public int index;
        public GameObject bg_price_deactive;
        public Image themeImage;
        public GameObject themeSelect;
        public Text priceText;

        public void setItem(int index, int price, Sprite image, Sprite imageDeactive, Action<int> onClick)
        {
            this.index = index;
            bool locked = !CollectionPref.getPrefsXArr("themeUnlockArr").Contains(index);
            themeImage.sprite = locked ? imageDeactive : image;
            priceText.text = price.ToString();
            bg_price_deactive.SetActive(locked);
            themeSelect.SetActive(PlayerPrefs.GetInt("theme_index") == index);
            GetComponent<Button>().onClick.AddListener(() => onClick(index));
        }
    }
}
