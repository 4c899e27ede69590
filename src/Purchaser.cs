/*
 * Registers the three non-consumable products with Unity IAP once and keeps the store controller
 * in a static. GameEventManager's buy events call Buy with an index into productIds, which raises
 * showWait and asks the controller to purchase. The store answers through ProcessPurchase, which
 * maps the product id back to that index to record the car in AppInfo, or through
 * OnPurchaseFailed. Both answers raise closeWait. The buy handlers attach in OnEnable and detach
 * in OnDisable.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys the three cars from the store. The wait overlay shows while the store is asked and closes
/// when it answers; only a paid answer marks the car as bought.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public delegate void Wait();
    public static event Wait showWait;
    public static event Wait closeWait;

    public static IStoreController m_Controller;

    // The order matches ShopTextLabel's id: 0 VAN, 1 PICKUP, 2 SPORT.
    private static string[] productIds = { "van", "pickup", "sport" };

    void Start()
    {
        // m_Controller is static, so a Purchaser in a later scene reuses the first initialisation.
        if (m_Controller != null)
            return;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < productIds.Length; i++)
        {
            builder.AddProduct(productIds[i], ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    void OnEnable()
    {
        GameEventManager.buyVAN += BuyVAN;
        GameEventManager.buyPICKUP += BuyPICKUP;
        GameEventManager.buySPORT += BuySPORT;
    }

    void OnDisable()
    {
        GameEventManager.buyVAN -= BuyVAN;
        GameEventManager.buyPICKUP -= BuyPICKUP;
        GameEventManager.buySPORT -= BuySPORT;
    }

    void BuyVAN()
    {
        Buy(0);
    }

    void BuyPICKUP()
    {
        Buy(1);
    }

    void BuySPORT()
    {
        Buy(2);
    }

    void Buy(int id)
    {
        if (showWait != null)
        {
            showWait();
        }
        m_Controller.InitiatePurchase(productIds[id]);
    }

    void CloseWait()
    {
        if (closeWait != null)
        {
            closeWait();
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // IndexOf gives -1 for an id not in the list; then no car is marked, but the wait still
        // closes.
        switch (System.Array.IndexOf(productIds, args.purchasedProduct.definition.id))
        {
            case 0:
                AppInfo.SetBuyVAN();
                break;
            case 1:
                AppInfo.SetBuyPICKUP();
                break;
            case 2:
                AppInfo.SetBuySPORT();
                break;
        }
        CloseWait();
        // Complete tells the store the purchase is finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + product.definition.id + ", " + reason);
        CloseWait();
    }
}
