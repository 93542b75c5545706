/*
 * Sells coin packs and two one-time unlocks through Unity IAP. Start initializes the store once
 * per app run because the controller is static. When OnInitialized delivers the controller,
 * BuyProductID caches each Product in static fields and saves the available localized prices as
 * price1 to price7. The Buy methods start purchases on those cached products. ProcessPurchase
 * grants the reward by product ID: coins from P1Coins added to TotalCoins, the Ads flag, or all
 * levels unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The five consumable IDs map in order to P1Coins[0] through P1Coins[4] and to the keys price1
    /// through price5.
    /// </summary>
    public static string kProductIDConsumable = "com.monsterjeep.coin4000";
    public static string kProductIDConsumable1 = "com.monsterjeep.coin8000";
    public static string kProductIDConsumable2 = "com.monsterjeep.coin12000";
    public static string kProductIDConsumable3 = "com.monsterjeep.coin16000";
    public static string kProductIDConsumable4 = "com.monsterjeep.coin25000";

    /// <summary>
    /// These two are bought once, and their prices are saved as price6 and price7.
    /// </summary>
    public static string RemoveAdnonConsumable = "com.monsterjeep.removeadvertisement";
    public static string UnlockAllnonConsumable = "com.monsterjeep.unlockall_levels";

    /// <summary>
    /// Static, so the store outlives this component, and a later Purchaser skips initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// Null until BuyProductID runs after initialization. The Buy methods pass these straight to
    /// the controller.
    /// </summary>
    public static Product product;
    public static Product product1;
    public static Product product2;
    public static Product product3;
    public static Product product4;


    public static Product removeAds;
    public static Product unloackAll;

    /// <summary>
    /// Coin amounts per pack, in the same order as the consumable IDs. It needs at least five
    /// entries, one per consumable branch in ProcessPurchase.
    /// </summary>
    public int[] P1Coins;

    /// <summary>
    /// Only the first Purchaser to start, while the static controller is still null, begins
    /// initialization. If the store is not ready yet, the BuyProductID call here only logs, and
    /// OnInitialized calls it again once the controller is stored.
    /// </summary>
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();

            BuyProductID();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Every product must be registered before Initialize, which reports back to this listener
        // through OnInitialized or OnInitializeFailed.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable1, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable2, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable3, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable4, ProductType.Consumable);


        // one time payment using non consumable
        builder.AddProduct(RemoveAdnonConsumable, ProductType.NonConsumable);
        builder.AddProduct(UnlockAllnonConsumable, ProductType.NonConsumable);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // OnInitialized sets both references together, so either one being null means
        // initialization has not finished.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Requires completed initialization: m_StoreController and the cached product are only set
    /// once OnInitialized has run.
    /// </summary>
    public void BuyConsumable()
    {
        print("dmfjvdmkkm------------" + product);
        m_StoreController.InitiatePurchase(product);
    }
    public void BuyConsumable1()
    {
        m_StoreController.InitiatePurchase(product1);
    }
    public void BuyConsumable2()
    {
        m_StoreController.InitiatePurchase(product2);
    }
    public void BuyConsumable3()
    {
        m_StoreController.InitiatePurchase(product3);
    }
    public void BuyConsumable4()
    {
        m_StoreController.InitiatePurchase(product4);
    }

    public void BuyNonConsumable()
    {
        m_StoreController.InitiatePurchase(removeAds);
    }
    public void BuyNonConsumable2()
    {
        m_StoreController.InitiatePurchase(unloackAll);
    }

    private void BuyProductID()
    {
        print("dmfjvdmkkm------------" + IsInitialized());
        if (IsInitialized())
        {
            product =  m_StoreController.products.WithID(kProductIDConsumable);
            product1 = m_StoreController.products.WithID(kProductIDConsumable1);
            product2 = m_StoreController.products.WithID(kProductIDConsumable2);
            product3 = m_StoreController.products.WithID(kProductIDConsumable3);
            product4 = m_StoreController.products.WithID(kProductIDConsumable4);

            removeAds = m_StoreController.products.WithID(RemoveAdnonConsumable);
            unloackAll = m_StoreController.products.WithID(UnlockAllnonConsumable);

            // A price is saved only when the product was found and can be bought. Otherwise the
            // value saved earlier under that key stays as it was.
            if (product != null && product.availableToPurchase)
            {
                PlayerPrefs.SetString("price1",product.metadata.localizedPriceString);
                print("product.metadata.localizedPriceString--> " + product.metadata.localizedPriceString);
            }

            if (product1 != null && product1.availableToPurchase)
            {
                PlayerPrefs.SetString("price2", product1.metadata.localizedPriceString);

                print("product1.metadata.localizedPriceString--> " + product1.metadata.localizedPriceString);
            }
            if (product2 != null && product2.availableToPurchase)
            {
                PlayerPrefs.SetString("price3", product2.metadata.localizedPriceString);

                print("product2.metadata.localizedPriceString--> " + product2.metadata.localizedPriceString);
            }

            if (product3 != null && product3.availableToPurchase)
            {
                PlayerPrefs.SetString("price4", product3.metadata.localizedPriceString);
                print("product3.metadata.localizedPriceString--> " + product3.metadata.localizedPriceString);
            }

            if (product4 != null && product4.availableToPurchase)
            {
                PlayerPrefs.SetString("price5", product4.metadata.localizedPriceString);
                print("product4.metadata.localizedPriceString--> " + product4.metadata.localizedPriceString);
            }

            if (removeAds != null && removeAds.availableToPurchase)
            {
                PlayerPrefs.SetString("price6", removeAds.metadata.localizedPriceString);
                print("removeAds.metadata.localizedPriceString--> " + removeAds.metadata.localizedPriceString);
            }
     
            // This fallback log covers only the unlock-all product.
            if (unloackAll != null && unloackAll.availableToPurchase)
            {
                PlayerPrefs.SetString("price7", unloackAll.metadata.localizedPriceString);
                print("unloackAll.metadata.localizedPriceString--> " + unloackAll.metadata.localizedPriceString);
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


    /// <summary>
    /// The controller and extensions are stored first because BuyProductID checks IsInitialized
    /// before reading any products.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        BuyProductID();
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Matches the purchased ID by ordinal comparison and applies exactly one reward, then reports
    /// the purchase as complete. Example: with P1Coins[1] = 200 and TotalCoins at 500, buying the
    /// second pack saves 700.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            print("nbjhvsdhvb---->");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // TotalCoins is read without an explicit default, so a missing key counts as 0.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + P1Coins[0]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + P1Coins[1]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + P1Coins[2]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + P1Coins[3]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + P1Coins[4]);
        }


        else if (String.Equals(args.purchasedProduct.definition.id, RemoveAdnonConsumable, StringComparison.Ordinal))
        {
            print("MSBVC");

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Only the Ads preference is set to 1 here, and reading it is left to other code.
            PlayerPrefs.SetInt("Ads", 1);

        }

        else if (String.Equals(args.purchasedProduct.definition.id, UnlockAllnonConsumable, StringComparison.Ordinal))
        {
            print("basguhgah---->nsjkldgf");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("UnlockAllLevels", 1);

            // Clears the lock flag for levels 0 to 9 and hides each level's lock icon (child 2) in
            // the home screen's level list. Homemanager.instance and that list must exist when the
            // purchase is processed.
            for (int i = 0; i < 10; i++)
            {
                PlayerPrefs.SetInt("LockLevelID" + i, 0);
                print("purchase LockLevelID" + PlayerPrefs.GetInt("LockLevelID" + i));
                Homemanager.instance.Levels.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(2).gameObject.SetActive(false);
            }

         
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 

        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs the store-specific ID and the reason. Nothing is granted or retried.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

    }


}
