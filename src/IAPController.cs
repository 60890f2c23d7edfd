/*
 * Sets up Unity IAP with a single consumable product, the 100 gold coins pack, which has a
 * separate Google Play store ID. Once initialization succeeds it keeps the store controller and
 * the extensions.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPController : MonoBehaviour, IStoreListener
{
    IStoreController controller;
    IExtensionProvider extensions;

    public static IAPController Instance { get; set; }

    void initialize()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("100_gold_coins", ProductType.Consumable, new IDs() {
            {"100_gold_coins_google", GooglePlay.Name}
        });
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    /// <summary>
    /// Only the first instance becomes the singleton and starts store initialization. A later one
    /// destroys this component but leaves its game object in place.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            initialize();
        }
        else {
            Destroy(this);
        }
    }
}
