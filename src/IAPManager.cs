using UnityEngine;
using UnityEngine.Purchasing;
using System;
using UnityEngine.SceneManagement;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a later instance finds purchasing already set up and skips initialising it again.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    public static string productNoAds = "buynoads";
    public static IAPManager instance { get; set; }
    // Use this for initialization

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    //------- InitializePurchasing

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

 

        // The only product registered here, so any other id is reported as not found.
        builder.AddProduct(productNoAds, ProductType.NonConsumable);
     

        UnityPurchasing.Initialize(this, builder);
    }

     bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyNoAd()
    {
        // Buy the product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(productNoAds);
    }
    //--------  BuyProductID

    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // If the product is unknown or unavailable, nothing happens and no callback follows.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }

        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");

        }
    }

    #region Purchasing
   
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        // Record the Purchasing subsystems.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A product has been purchased by this user.

        if (String.Equals(args.purchasedProduct.definition.id, productNoAds, StringComparison.Ordinal))
        {

            // Stores 0 under removeAds, which is the value the ad checks elsewhere read.
            PlayerPrefsX.SetBool("removeAds", false);

            // An object tagged mainmenu with MainMenuScript is only looked for while build index 1
            // is active.
            if (SceneManager.GetActiveScene().buildIndex == 1)

            {
                GameObject.FindWithTag("mainmenu").GetComponent<MainMenuScript>().CheckForBanner();
                GameObject.FindWithTag("mainmenu").GetComponent<MainMenuScript>().AdsPurchased();
            }
        }
        else
        {
            Debug.Log("Any think Purchased Gold Purchased");
        }

        // Complete tells the store the purchase is fully handled, so it will not be delivered to
        // this callback again.
        return PurchaseProcessingResult.Complete;
    }//end Process Purchase


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            GameObject.FindWithTag("mainmenu").GetComponent<MainMenuScript>().AdsNotPurchased();
        }
    }
    #endregion
}//end class
