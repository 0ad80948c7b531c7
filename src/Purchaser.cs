/*
 * Sets up Unity IAP with three non-consumable products and records purchases in PlayerPrefs.
 * Because the controller and extension provider are static, Start initializes the store only while
 * they are unset; OnInitialized fills them in, and BuyProductID refuses to buy until both are
 * present. ProcessPurchase grants each product. The no-ads product sets isAddspurchased and
 * disables the ads button. Each coin sets its Bought flag and equips itself through the Equip
 * methods, which keep exactly one of the three Equiped flags at 1.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static fields outlive scene loads, so later Purchaser instances skip initialization.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// These ids must match the product ids configured in the store.
    /// </summary>
    public static string product_NoAds = "noads";
    public static string product_SilverCoin = "silvercoin";
    public static string product_GoldCoin = "goldcoin";

    public Button ads;
    public Button goldCoin;
    public Button silverCoin;
    public GameObject congratsPannel;
    void Start()
    {
        if (m_StoreController == null)
            InitializePurchasing();


    }
    public bool noads = false;

    public void InitializePurchasing()
    {
        if (IsInitialized())
            return;

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(product_NoAds, ProductType.NonConsumable);
        builder.AddProduct(product_SilverCoin, ProductType.NonConsumable);
        builder.AddProduct(product_GoldCoin, ProductType.NonConsumable);
        // Initialization is asynchronous: the result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);


    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyNoAds()
    {
        // If the flag is already stored, the button is disabled instead of starting another
        // purchase.
        if (PlayerPrefs.GetInt("isAddspurchased") == 1)
        {
            ads.interactable = false;
        }
        else
            BuyProductID(product_NoAds);
    }

    public void BuyGoldCoin()
    {
        BuyProductID(product_GoldCoin);
        // The Bought flag is read right after the purchase starts, and the purchase completes
        // asynchronously. This check therefore equips only a coin bought earlier; a new purchase
        // is equipped in ProcessPurchase.
        if (PlayerPrefs.GetInt("GoldCoinBought") == 1)
        {
            OnShopGoldCoinEquip();
        }

    }

    public void BuySilverCoin()
    {
        BuyProductID(product_SilverCoin);
        if (PlayerPrefs.GetInt("SilverCoinBought") == 1)
        {
            OnShopSilverCoinEquip();
        }
    }



    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID finds only ids added in InitializePurchasing.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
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

    /// <summary>
    /// Ids are compared ordinally, so case must match exactly.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        if (String.Equals(args.purchasedProduct.definition.id, product_NoAds, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("isAddspurchased", 1);
            Debug.Log("Congrats you are Add free");
            noads = true;
            if (PlayerPrefs.GetInt("isAddspurchased") == 1)
            {
                ads.interactable = false;
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, product_SilverCoin, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("SilverCoinBought", 1);
            Debug.Log("Congrats you bought silvercoin ");
            OnShopSilverCoinEquip();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, product_GoldCoin, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("GoldCoinBought", 1);
            Debug.Log("Congrats you bought Goldcoin ");
            OnShopGoldCoinEquip();
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Returns Complete for every product id, recognized or not.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Disables the ads button when the no-ads flag is already stored.
    /// </summary>
    public void adsButton()
    {
        if (PlayerPrefs.GetInt("isAddspurchased") == 1)
        {
            ads.interactable = false;
        }

    }
    /// <summary>
    /// Each Equip method writes all three flags, so only one coin is marked as equipped.
    /// </summary>
    public void OnShopGoldCoinEquip()
    {
        PlayerPrefs.SetInt("BronzeCoinEquiped", 0);
        PlayerPrefs.SetInt("SilverCoinEquiped", 0);
        PlayerPrefs.SetInt("GoldCoinEquiped", 1);
    }
    public void OnShopSilverCoinEquip()
    {
        PlayerPrefs.SetInt("BronzeCoinEquiped", 0);
        PlayerPrefs.SetInt("SilverCoinEquiped", 1);
        PlayerPrefs.SetInt("GoldCoinEquiped", 0);
    }
    public void OnShopBronzeCoinEquip()
    {
        PlayerPrefs.SetInt("BronzeCoinEquiped", 1);
        PlayerPrefs.SetInt("SilverCoinEquiped", 0);
        PlayerPrefs.SetInt("GoldCoinEquiped", 0);
    }
}
