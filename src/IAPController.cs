/*
 * Sells three non-consumable unlocks through the Prime31 IAP plugin and applies each one when its
 * purchase succeeds. Start initializes the plugin and requests product data, which is only logged.
 * Each buy method records the product id, reports a charge request to KM3rdSDKManager, and starts
 * a purchase whose success callback passes the id to PurchaseSucceed; off mobile it also calls
 * PurchaseSucceed at once. PurchaseSucceed maps the id to a ScoreManager unlock, reports success
 * and loads the "Menu" scene. Restore only logs each id it is given and loads the menu.
 */
using UnityEngine;
using Prime31;
using com.syderex.utils;


public class IAPController : MonoBehaviour
{
    private const string PANEL_CONNECT_NAME = "MenuIAPConnecting";
    private const string PANEL_IAPMAIN_NAME = "MenuIAPBuy";
    private const string PANEL_SUCCEED_NAME = "MenuIAPSucceed";
    private const string PANEL_FAILED_NAME = "MenuIAPFailed";

    /// <summary>
    /// Set by each buy method. It is read by the charge report and the off-mobile shortcut, while
    /// the store callbacks use their own literal ids.
    /// </summary>
    private string		currentIAPProduct;



    private static IAPController instance;
    /// <summary>
    /// Finds the scene's instance with FindObjectOfType on first access and caches it. With none in
    /// the scene it logs an error and returns null.
    /// </summary>
    public static IAPController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (IAPController)FindObjectOfType(typeof(IAPController));
            }

            if (!instance)
            {
                Debug.LogError("IAPController could not find himself!");
            }

            return instance;
        }
    }

    void Start()
    {
        Prime31.IAP.init(KMGlobalVar.ANDROID_PUB_KEY);
        GetAllProductsData();
    }



    #region Functions

    public void GetAllProductsData()
    {
        // This step is important for returning the correct product info to get it.
        // Set the same ID to all the 3 platform.
        string[] iOSStr = { "com.prilabex.robobrosfree.unlockbasiclevels", "com.prilabex.robobrosfree.unlockadvancelevels", "com.prilabex.robobrosfree.removeads" };
        string[] androidStr = { "com.prilabex.robobrosfree.unlockbasiclevels", "com.prilabex.robobrosfree.unlockadvancelevels", "com.prilabex.robobrosfree.removeads" };
        string[] msStr = { "com.prilabex.robobrosfree.unlockbasiclevels", "com.prilabex.robobrosfree.unlockadvancelevels", "com.prilabex.robobrosfree.removeads" };


        // The callback only logs the list, so nothing here holds prices or availability, and the
        // buy methods do not wait on this request.
        IAP.requestProductData(
            (msStr),
            (androidStr),
            productList =>
            {
                Debug.Log("Product list received");
                Prime31.Utils.logObject(productList);
            });
    }



    public void DoBuyUnlockBasic()
    {
        ShowConnectingiTunesPanel();


        currentIAPProduct = "com.prilabex.robobrosfree.unlockbasiclevels";

        // Reports the same fixed price as both the real and the virtual amount; the manager skips
        // this off mobile.
        KM3rdSDKManager.Instance.GAChargeRequest(currentIAPProduct, 1.99f, 1.99f);

        // Off mobile the unlock is applied and the menu loaded right away, without a store result.
        if (!KMGlobalVar.isMobile)
        {                   // For debug always passed. 
            PurchaseSucceed(currentIAPProduct);
        }


        // A failed purchase is only logged. Success passes the literal id rather than
        // currentIAPProduct, so a later buy that overwrites the field cannot change which unlock
        // is applied.
        IAP.purchaseNonconsumableProduct("com.prilabex.robobrosfree.unlockbasiclevels", (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + "com.prilabex.robobrosfree.unlockbasiclevels" + " result: " + didSucceed);
            if (!didSucceed)
                Debug.Log("purchase error: " + error);
            if (didSucceed)
                PurchaseSucceed("com.prilabex.robobrosfree.unlockbasiclevels");
        });



    }


    public void DoBuyUnlockAdvance()
    {
        ShowConnectingiTunesPanel();

        currentIAPProduct = "com.prilabex.robobrosfree.unlockadvancelevels";


        KM3rdSDKManager.Instance.GAChargeRequest(currentIAPProduct, 1.99f, 1.99f);

        if (!KMGlobalVar.isMobile)
        {                   // For debug always passed. 
            PurchaseSucceed(currentIAPProduct);
        }



        IAP.purchaseNonconsumableProduct("com.prilabex.robobrosfree.unlockadvancelevels", (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + "com.prilabex.robobrosfree.unlockadvancelevels" + " result: " + didSucceed);
            if (!didSucceed)
                Debug.Log("purchase error: " + error);
            if (didSucceed)
                PurchaseSucceed("com.prilabex.robobrosfree.unlockadvancelevels");
        });
    }


    public void DoBuyRemoveADs()
    {
        ShowConnectingiTunesPanel();
        currentIAPProduct = "com.prilabex.robobrosfree.removeads";


        // Reports 0.99 here, unlike 1.99 for the two level unlocks.
        KM3rdSDKManager.Instance.GAChargeRequest(currentIAPProduct, 0.99f, 0.99f);

        if (!KMGlobalVar.isMobile)
        {                   // For debug always passed. 
            PurchaseSucceed(currentIAPProduct);
        }


        IAP.purchaseNonconsumableProduct("com.prilabex.robobrosfree.removeads", (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + "com.prilabex.robobrosfree.removeads" + " result: " + didSucceed);
            if (!didSucceed)
                Debug.Log("purchase error: " + error);
            if (didSucceed)
                PurchaseSucceed("com.prilabex.robobrosfree.removeads");
        });
    }


    public void DoIAPRestore()
    {
        ShowConnectingiTunesPanel();

        // Restored ids are logged but not passed to PurchaseSucceed, so no unlock is reapplied
        // here; each callback reloads the menu.
        IAP.restoreCompletedTransactions((productId) =>
        {
            Debug.Log("restored purchased product: " + productId);
            Application.LoadLevel("Menu");

        });


    }


    public void checkIsPurchased(string prodID)
    {
    }



    #endregion Functions



    public void PurchaseSucceed(string productIdentifier)
    {

        // An id with no matching case skips the unlock but still reports success and loads the
        // menu.
        switch (productIdentifier)
        {
            case "com.prilabex.robobrosfree.unlockbasiclevels":
                ScoreManager.UnlockAllBasicLevels();
                break;
            case "com.prilabex.robobrosfree.unlockadvancelevels":
                ScoreManager.UnlockAdvanceLevel();
                break;
            case "com.prilabex.robobrosfree.removeads":
                ScoreManager.BuyRemoveADs();
                break;

            default:
                break;
        }

        KM3rdSDKManager.Instance.GAChargeSuccess();

       

        Application.LoadLevel("Menu");
    }


    public void PurchaseFailed()
    {


    }


    public void PurchaseCancled()
    {


    }


    public void ShowIAPMainPanel()
    {

    }


    private void ShowConnectingiTunesPanel()
    {

    }
}
