/*
 * Toggles sound and music between 0 and 1 in the PlayerPrefs keys "sound_enabled" and
 * "music_enabled", and shows onOffImage[state] on each button. onOffImage therefore needs entries
 * at index 0 and 1. The remove-ads button goes to the Purchaser that Start finds on "IAPManager".
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Core;
using Game.IAP;
using Game.Scene;
namespace Game.Scene.Popups
{
	public class SettingsPopup : Game.Core.Popup
	{
		private Purchaser iapManager;
		public GameObject bgSoundObj;
		public GameObject bgMusicObj;
		public Sprite[] onOffImage;
		protected override void Awake()
		{
			base.Awake();
		}

		protected override void Start()
		{
			base.Start();
			// An unsaved key reads as 0, so the first opening shows onOffImage[0] for both
			// settings.
			int soundState = PlayerPrefs.GetInt("sound_enabled");
			int musicState = PlayerPrefs.GetInt("music_enabled");
			bgSoundObj.GetComponent<Image>().sprite = onOffImage[soundState];
			bgMusicObj.GetComponent<Image>().sprite = onOffImage[musicState];
			iapManager = GameObject.Find("IAPManager").GetComponent<Purchaser>();
		}

		public void OnCloseButtonPressed()
		{
			Close();
		}
		public void OnSaveButtonPressed()
		{
			var parent = parentScene as HomeScene;
			if(parent != null)
			{
				parent.UpdateButtons();
			}
			Close();
		}
		public void OnRemoveAdsButtonPressed()
		{
			iapManager.BuyNoAds();
		}
		public void onSoundButtonPressed()
		{
			int soundState = PlayerPrefs.GetInt("sound_enabled");
			// Any stored value other than 1, including the default 0, becomes 1.
			if (soundState == 1) {
				soundState = 0;
			} else {
				soundState = 1;
			}
            Debug.Log("soundState =" + soundState);
			bgSoundObj.GetComponent<Image>().sprite = onOffImage[soundState];
			PlayerPrefs.SetInt("sound_enabled",soundState);
		}
		public void onMusicButtonPressed()
		{
			int musicState = PlayerPrefs.GetInt("music_enabled");
			if (musicState == 1) {
				musicState = 0;
			} else {
				musicState = 1;
			}
            Debug.Log("musicState =" + musicState);
			bgMusicObj.GetComponent<Image>().sprite = onOffImage[musicState];
			PlayerPrefs.SetInt("music_enabled",musicState);
		}
	}
}
