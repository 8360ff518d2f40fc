using Game.Scene;
using UnityEngine;

/// <summary>
/// Banner through the GoogleMobileAdsScript beside it; the reward videos through HomeScene.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public void RequestBanner()
    {
        GetComponent<GoogleMobileAdsScript>().RequestBanner();
    }

    public void ShowVideo25StarReward()
    {
        HomeScene.Instance.Show25StarAd();
    }

    public void ShowVideoContinueReward()
    {
        HomeScene.Instance.ShowContinueAd();
    }
}
