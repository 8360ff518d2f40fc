/*
 * Sells two in-app products through Unity IAP and applies them when the store reports a purchase.
 * Start begins asynchronous store setup once. The store then calls OnInitialized, which saves the
 * controller and extension provider in static fields; purchase and restore calls check these
 * first. Buy calls go through BuyProductID, and the result arrives later in ProcessPurchase, which
 * credits stars through the HomeScene component found in Start or writes the "noads" preference.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Game.Scene;

namespace Game.IAP
{
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        public static Purchaser Instance { get; private set; }

        /// <summary>
        /// Static, so the store handles outlive this component and a later instance's Start skips
        /// setup; both stay null until OnInitialized runs.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        public static string PRODUCT_1000_STAR = "1000star";
        public static string PRODUCT_NOADS = "noads";

        private static HomeScene homeSceneScript;

        private static System.Action<bool> ph;

        private void Start()
        {
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }

            // Requires an active object named "HomeScene" with a HomeScene component when Start
            // runs, since ProcessPurchase credits stars through this reference.
            homeSceneScript = GameObject.Find("HomeScene").GetComponent<HomeScene>();
        }

        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                return;
            }

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // The star pack is consumable, so it can be bought again and again; the no-ads product
            // is non-consumable, so the store keeps it owned and can restore it.
            builder.AddProduct(PRODUCT_1000_STAR, ProductType.Consumable);
            builder.AddProduct(PRODUCT_NOADS, ProductType.NonConsumable);

            // Returns at once; the store later calls OnInitialized or OnInitializeFailed on this
            // object.
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void Buy1000Star()
        {
            BuyProductID(PRODUCT_1000_STAR);
        }

        public void BuyNoAds()
        {
            BuyProductID(PRODUCT_NOADS);
        }

        private void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                // Product is null when the id was not registered in InitializePurchasing, and
                // availableToPurchase is false when the store does not offer it.
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                    // Only starts the flow; the outcome arrives in ProcessPurchase or
                    // OnPurchaseFailed.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }

        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // Restore is attempted only on iOS and macOS players; other platforms just log.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");

                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

                // Restored products are delivered through ProcessPurchase; this callback only
                // reports whether the restore request itself succeeded.
                apple.RestoreTransactions((bool result) => {
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            else
            {
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: PASS");

            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // Ordinal comparison is case-sensitive, so "1000Star" would not match.
            if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_STAR, System.StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                homeSceneScript.UpdatePointStarAds(1000);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_NOADS, System.StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                PlayerPrefs.SetInt("noads", 0);
            }
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // Complete is returned for every id, including unrecognized ones, so the store
            // finishes each transaction and does not deliver it again.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                product.definition.storeSpecificId, failureReason));
        }
    }
}
