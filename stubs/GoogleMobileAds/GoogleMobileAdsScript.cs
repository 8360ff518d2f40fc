// Stand-in for the Google Mobile Ads script (an ad service): it logs the ads it would show.
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour
{
    public void RequestBanner()
    {
        Debug.Log("Banner requested");
    }

    public void ShowInterstitial()
    {
        Debug.Log("Interstitial shown");
    }
}
