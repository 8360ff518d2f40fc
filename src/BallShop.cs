/*
 * intance holds the last BallShop whose Start ran; showShop opens the ball shop popup, dimmed.
 */
using Game.Popups;
using Game.Scene;
using UnityEngine;

public class BallShop : MonoBehaviour
{
    public static BallShop intance;

    void Start()
    {
        intance = this;
    }

    public void showShop()
    {
        GetComponent<HomeScene>().OpenPopup<BallShopPopup>("Popups/BallShopPopup", null, true);
    }
}
