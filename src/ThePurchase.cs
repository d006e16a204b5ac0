/*
 * Handles in-app purchase of the single non-consumable RemoveAds product. Awake keeps the first
 * instance in MyInstance, and only that instance starts UnityPurchasing in Start. The
 * OnInitialized callback then stores the controller and extensions that the buy and restore
 * buttons need; before that, both buttons just log and return. A delivered purchase sets
 * PlayerPrefs "Commodity6" and informs manageUI, and a successful Apple restore informs the shop.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 内购：去广告（RemoveAds）。挂在 mainc 的物体上。
/// </summary>
public class ThePurchase : MonoBehaviour, IStoreListener
{
    public static ThePurchase MyInstance;
    //去广告商品ID
    public const string 去广告ID = "RemoveAds";

    private IStoreController 商店控制;
    private IExtensionProvider 商店扩展;

    private void Awake()
    {
        // Only the first instance is kept; a duplicate rig is destroyed by mainc.
        if (MyInstance == null)
        {
            MyInstance = this;
        }
    }

    void Start()
    {
        // A second instance that is not in MyInstance never starts its own initialization.
        if (MyInstance == this && 商店控制 == null)
        {
            //初始化内购
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(去广告ID, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }
    }

    /// <summary>
    /// 购买按钮
    /// </summary>
    public void PurchaseButtonClick(string productId)
    {
        if (商店控制 == null)
        {
            Debug.Log("内购未初始化，无法购买 " + productId);
            return;
        }
        Product product = 商店控制.products.WithID(productId);
        // WithID gives null for an id the store does not know. A known product can still be
        // unavailable for purchase.
        if (product != null && product.availableToPurchase)
        {
            Debug.Log("开始购买 " + productId);
            商店控制.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("商品不可购买 " + productId);
        }
    }

    /// <summary>
    /// 恢复购买按钮
    /// </summary>
    public void RestoreButtonClick()
    {
        if (商店扩展 == null)
        {
            Debug.Log("内购未初始化，无法恢复购买");
            return;
        }
        IAppleExtensions apple = 商店扩展.GetExtension<IAppleExtensions>();
        if (apple == null)
        {
            Debug.Log("此平台不支持恢复购买");
            return;
        }
        // Restored purchases arrive through ProcessPurchase; the callback only reports the outcome.
        apple.RestoreTransactions(result =>
        {
            Debug.Log("恢复购买结果: " + result);
            // The shop is told only when one exists, that is when MyInstance is set.
            if (result && myshoppingmanage.MyInstance != null)
            {
                myshoppingmanage.MyInstance.OnRestoreSucess();
            }
        });
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("内购初始化成功");
        商店控制 = controller;
        商店扩展 = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("内购初始化失败: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.definition.id;
        if (id == 去广告ID)
        {
            // Only a paid answer from the store gets here; "Commodity6" is the key read as ads removed.
            Debug.Log("购买成功: " + id);
            PlayerPrefs.SetString("Commodity6", "true");
            PlayerPrefs.Save();
            // Without a manageUI instance, only the saved key records the purchase.
            if (manageUI.MyInstance != null)
            {
                manageUI.MyInstance.OnRemoveAdsComplete();
            }
        }
        else
        {
            Debug.Log("未知商品: " + id);
        }
        // Complete tells Unity IAP that the purchase is fully handled and needs no later
        // confirmation.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("购买失败: " + (product != null ? product.definition.id : "?") + " " + reason);
    }
}
