/*
 * Sets up Unity IAP for the product ids set on this component, all as consumables, and handles the
 * store's callbacks. Initialization stores the controller that OnPurchaseClicked uses. Finished
 * purchases are reported complete, and failures are passed to the IndexRechargeManager on the same
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseManager : MonoBehaviour, IStoreListener{
    private IStoreController controller;
    private ConfigurationBuilder builder;

    IStoreController m_Controller;  //Unity引擎里支付功能的对象  
    IAppleExtensions m_AppleExtensions; //IOS定制支付功能的对象  

    public string[] productIds;
    IndexRechargeManager rechargeManager;

    private void Awake()
    {
        // Needs an IndexRechargeManager on the same GameObject, since OnPurchaseFailed calls it.
        rechargeManager = GetComponent<IndexRechargeManager>();
    }

    // Use this for initialization  
    void Start()
    {
        //创建一个模块用来判断是否在苹果还是安卓  
        var module = StandardPurchasingModule.Instance();

        //创建一个构建对象（类似于一个快速创建帮助类）
        builder = ConfigurationBuilder.Instance(module);

        // The ids must be added before initializing; Initialize takes this builder and reports
        // back through OnInitialized or OnInitializeFailed.
        for (int i = 0; i < productIds.Length; i++)
        {
            builder.AddProduct(productIds[i], ProductType.Consumable);
        }

            //初始化，添加一个回调方法OnInitialized,并将builder（构建对象）放入unity内部完成初始化
        UnityPurchasing.Initialize(this, builder);
    }

    //当内存对象=controller(unity内部完成初始化)时执行  
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        m_Controller = controller;
        //为了苹果平台的支付，获取苹果扩展并注册延迟购买的回调
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener((Action<Product>)OnDeferred);
    }

    //当初始化失败时触发对应的事件
    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    //当成功购买时触发执行的动作 
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.tvOS) 
        {
            //在XCode上接收回调信息
            Debug.Log("success_prod_id[1]:" + e.purchasedProduct.definition.id); 
            Debug.Log("success_prod_id[2]:" + e.purchasedProduct.transactionID);
            string receipt = m_AppleExtensions.GetTransactionReceiptForProduct(e.purchasedProduct);
        }
        // Returning Complete tells Unity IAP the purchase is handled, so it is not delivered again
        // as pending.
        return PurchaseProcessingResult.Complete;
    }



    //当失败时触发执行的命令

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        rechargeManager.BuyGoldFail();
    }

    public void OnPurchaseClicked(string productId)
    {
        // Depends on OnInitialized having stored controller; the outcome arrives through
        // ProcessPurchase or OnPurchaseFailed.
        controller.InitiatePurchase(productId);
    }

    void OnDeferred(Product item)
    {
    }
}
