using System;
using UnityEngine;
using UnityEngine.Purchasing;                        // For IStoreListener////

/// <summary>
/// Sets up Unity IAP, starts purchases by product id and grants each product's rewards through
/// PlayerPrefs.
/// </summary>
public class IAPmanager : MonoBehaviour, IStoreListener
{
    public static string PRODUCT_15000CASH = "cash15000";
    public static string PRODUCT_15000CASH_UNLIMITEDENERGY = "unlimitedenergy";
    public static string PRODUCT_ZOMBIEMODE = "zombiemode";
    public static string PRODUCT_STARTERPACK = "starterpack";
    public static string PRODUCT_VIPPACK = "vippack";
    public static string PRODUCT_OFFLINE = "offlinepack";
    /// <summary>
    /// Every Awake overwrites this, so the most recently awakened copy wins.
    /// </summary>
    public static IAPmanager instance
    {
        get;
        set;
    }



    private void Awake()
    {
        instance = this;
    }

    /// ///// CODE BELOW IS THE BASE OF THE IAP MANGER CLASS IS ONLY BEING USED TO BUY DIFFERENT PRODUCTS IN THE GAME//////


    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    /// <summary>
    /// The store references are static, so they outlive this component. Start skips initialization
    /// while they are set.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    void Start()
    {



        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Products must be added to the builder before Initialize. Each id is used as-is for every
    /// store.
    /// </summary>
    public void InitializePurchasing() 
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(PRODUCT_15000CASH, ProductType.Consumable);
        // Every product is Consumable, so it can be bought again. Unlocks are remembered only
        // through the PlayerPrefs flags set in ProcessPurchase.
        builder.AddProduct(PRODUCT_15000CASH_UNLIMITEDENERGY, ProductType.Consumable);
        builder.AddProduct(PRODUCT_ZOMBIEMODE, ProductType.Consumable);
        builder.AddProduct(PRODUCT_STARTERPACK, ProductType.Consumable);
        builder.AddProduct(PRODUCT_VIPPACK, ProductType.Consumable);
        builder.AddProduct(PRODUCT_OFFLINE, ProductType.Consumable);


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are set together in OnInitialized.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }



    public void Buy15000cash()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_15000CASH);
    }

    public void Buy15000cashandenergy()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_15000CASH_UNLIMITEDENERGY);
    }

    public void Buyzombiemode()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_ZOMBIEMODE);
    }

    public void BuyStarterPack()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_STARTERPACK);
    }

    public void BuyVipPack()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_VIPPACK);
    }

    public void BuyOfflinePack()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_OFFLINE);
    }


    /// <summary>
    /// WithID returns null for an id not added in InitializePurchasing. Calls made before
    /// OnInitialized only log a message.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// No retry happens here. Buying stays unavailable until InitializePurchasing runs again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    /// <summary>
    /// Complete is returned for every id, including unrecognized ones, so the store will not
    /// deliver any of these purchases again. Rewards use the Shopmenu, LoadingBar, MenuManager and
    /// banner singletons, so each must be set when a purchase arrives.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.

        // If the product is 15000 cash
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_15000CASH, StringComparison.Ordinal))
        {

            // GetInt returns 0 for a missing key, so a first purchase gives 0 + 15000 = 15000.
            PlayerPrefs.SetInt("ShopMoney", PlayerPrefs.GetInt("ShopMoney") + 15000);

            Shopmenu.instance.Totalcash.text = PlayerPrefs.GetInt("ShopMoney").ToString(); ;
        }
        // Or ... If the product is cash + unlimited energy  //
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_15000CASH_UNLIMITEDENERGY, StringComparison.Ordinal))
        {
            // This product grants 5000 cash plus the UnlimitedEnergy flag.
            PlayerPrefs.SetInt("ShopMoney", PlayerPrefs.GetInt("ShopMoney") + 5000);
            PlayerPrefs.SetInt("UnlimitedEnergy", 1);
            // Hides the first two children of Zigmapower's parent, so it depends on the order of
            // children in that parent.
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.text = "UNLIMITED ENERGY";

            Shopmenu.instance.Totalcash.text = PlayerPrefs.GetInt("ShopMoney").ToString();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_ZOMBIEMODE, StringComparison.Ordinal))
        {
            // Zombie mode is unlocked by a PlayerPrefs flag, and its config panel is hidden.
            PlayerPrefs.SetInt("zombiemodeunlocked", 1);

            MenuManager.instance.ZombieConfig.SetActive(false);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_STARTERPACK, StringComparison.Ordinal))
        {
            // The starter pack combines zombie mode, 5000 cash and unlimited energy, and it sets
            // the flag that suppresses banners.
            PlayerPrefs.SetInt("zombiemodeunlocked", 1);
            MenuManager.instance.ZombieConfig.SetActive(false);
            PlayerPrefs.SetInt("ShopMoney", PlayerPrefs.GetInt("ShopMoney") + 5000);
            PlayerPrefs.SetInt("UnlimitedEnergy", 1);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.text = "UNLIMITED ENERGY";
            Shopmenu.instance.Totalcash.text = PlayerPrefs.GetInt("ShopMoney").ToString();
            iapbanners.ins.Starterpack.SetActive(false);
            PlayerPrefs.SetInt("Dontshowbannersnow", 1);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_VIPPACK, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("zombiemodeunlocked", 1);
            MenuManager.instance.ZombieConfig.SetActive(false);
            PlayerPrefs.SetInt("ShopMoney", PlayerPrefs.GetInt("ShopMoney") + 15000);
            PlayerPrefs.SetInt("UnlimitedEnergy", 1);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.text = "UNLIMITED ENERGY";
            Shopmenu.instance.Totalcash.text = PlayerPrefs.GetInt("ShopMoney").ToString();

            // "HEALTH" is overwritten with Healthbuy rather than increased from its stored value.
            // For example, Healthbuy 3 becomes 23, and HEALTH becomes 23.
            Shopmenu.instance.Healthbuy += 20;
            PlayerPrefs.SetInt("HEALTH", Shopmenu.instance.Healthbuy);
            Shopmenu.instance.healthtxt.text = PlayerPrefs.GetInt("HEALTH").ToString();
            // This hides vipbanners' object, not iapbanners'.
            vipbanners.ins.Starterpack.SetActive(false);
            PlayerPrefs.SetInt("Dontshowbannersnow", 1);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_OFFLINE, StringComparison.Ordinal))
        {

            // The offline pack is the VIP pack without zombie mode or health, plus the OFFLINEMODE
            // flag.
            PlayerPrefs.SetInt("ShopMoney", PlayerPrefs.GetInt("ShopMoney") + 15000);
            PlayerPrefs.SetInt("UnlimitedEnergy", 1);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            LoadingBar.instance.Zigmapower.text = "UNLIMITED ENERGY";
            Shopmenu.instance.Totalcash.text = PlayerPrefs.GetInt("ShopMoney").ToString();
            vipbanners.ins.Starterpack.SetActive(false);
            PlayerPrefs.SetInt("Dontshowbannersnow", 1);
            PlayerPrefs.SetInt("OFFLINEMODE", 1);
        }

        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
