/*
 * Unity IAP store listener. It registers two products, keeps the controller and extensions handed
 * back on initialization, and starts purchases or restores on request. A completed purchase is
 * routed by SendMessage with the product id, so the IAP component on the same GameObject grants
 * it. Purchase failures go to IAP.error2, and initialization errors go to IapDimScript.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IapShop : MonoBehaviour, IStoreListener {
    /// <summary>
    /// Stays null until OnInitialized runs, so purchase and restore calls need initialization to
    /// have succeeded first.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;

    private void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("supportUS", ProductType.Consumable);
        // supportUS is consumable and can be bought again and again; fundUS is non-consumable and
        // is bought once.
        builder.AddProduct("fundUS", ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void supportUs1()
    {
        controller.InitiatePurchase("supportUS");
    }

    public void fundUs2()
    {
        controller.InitiatePurchase("fundUS");
    }

    public void getRestore()
    {
        // Calls the Apple restore, after which restored purchases arrive through ProcessPurchase
        // like new ones.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions(null);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        IapDimScript.I.setMess(error + "");
    }

    /// <summary>
    /// The product's id names the IAP handler that grants it.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        SendMessage(e.purchasedProduct.definition.id);
        // Complete tells Unity IAP that the purchase is finished and should not be delivered
        // again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        // Requires an IAP component on this same GameObject.
        GetComponent<IAP>().error2(product, reason);
    }
}
