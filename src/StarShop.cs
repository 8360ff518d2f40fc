/*
 * Shows or hides the star shop by activating starShopUiParent, and forwards purchases to the
 * Purchaser and the reward video to the AdsManager. Start finds both by object name and sets
 * intance to the latest StarShop.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.IAP;
public class StarShop : MonoBehaviour {
	public GameObject starShopUiParent;
	public static StarShop intance;
	private Purchaser iapManager;
	private AdsManager adsManager;
	// Use this for initialization
	void Start () {
		intance = this;
		iapManager = GameObject.Find("IAPManager").GetComponent<Purchaser>();
		adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
	}
	public void showStarShop(){
		starShopUiParent.SetActive (true);
	}
	public void closeStarShop(){
		starShopUiParent.SetActive (false);
	}
	/// <summary>
	/// Only logs and forwards; any stars are granted outside this class.
	/// </summary>
	public void Buy1000Star(){
		Debug.Log ("1000 star");
		iapManager.Buy1000Star();
	}
	public void BuyNoAds(){
		Debug.Log ("No Ads");
		iapManager.BuyNoAds ();
	}
    public void onShowVideo () {
        adsManager.ShowVideo25StarReward();
	}
}
