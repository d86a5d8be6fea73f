/*
 * Reports game analytics through TalkingDataGA. The component sits in the scene, starts the
 * analytics session when Unity calls Start and ends it on OnDestroy. Other code reaches it through
 * the static Instance to log level starts, completions and failures, hint use, purchases and
 * shares. Every reporting method returns at once unless KMGlobalVar.isMobile is true. Purchases
 * take two calls: GAChargeRequest builds and stores an order ID that GAChargeSuccess later
 * reports, so the request must come first.
 */
using UnityEngine;
using System.Collections.Generic;


public class KM3rdSDKManager : MonoBehaviour
{

    public enum ESocialPlatform
    {
        Facebook = 0,
        Twitter,
    }

    /// <summary>
    /// Cached lookup result; stays null until Instance is first read.
    /// </summary>
    static KM3rdSDKManager instance = null;

    /// <summary>
    /// Shared between GAChargeRequest and GAChargeSuccess. Each request overwrites it, so only the
    /// most recent order can be confirmed.
    /// </summary>
    string curOrderID = string.Empty;

    /// <summary>
    /// Searches the loaded scene on first access. If no component is found it logs an error and
    /// returns null, and later reads search again.
    /// </summary>
    public static KM3rdSDKManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (KM3rdSDKManager)FindObjectOfType(typeof(KM3rdSDKManager));
            }
            if (!instance)
            {
                Debug.LogError("KM3rdSDKManager could not find himself!");
            }
            return instance;
        }
    }

    void Start()
    {
        GAStart();
    }

    void OnDestroy()
    {
        GAEnd();
    }

    public void GAStart()
    {
        Debug.Log("Game Analysis Start....");
        if (!KMGlobalVar.isMobile)
            return;
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "GooglePlay");
        // The analytics account is keyed on the device ID and marked anonymous.
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    public void GAEnd()
    {
        Debug.Log("Game Analysis End....");
        if (!KMGlobalVar.isMobile)
            return;
        TalkingDataGA.OnEnd();
    }

    public void GALevelStart(string level_id)
    {
        if (!KMGlobalVar.isMobile)
            return;
        TDGAMission.OnBegin(level_id);
    }

    public void GALevelCompleted(string level_id)
    {
        if (!KMGlobalVar.isMobile)
            return;
        TDGAMission.OnCompleted(level_id);
    }

    public void GALevelFailed(string level_id)
    {
        if (!KMGlobalVar.isMobile)
            return;
        TDGAMission.OnFailed(level_id, "Level Lose.");
    }

    public void GAUseHintOneAtLevel(int level_num)
    {
        if (!KMGlobalVar.isMobile)
            return;

        Dictionary<string, object> data = new Dictionary<string, object>();
        // For example, level_num 7 gives "Level_7".
        data.Add("Level", "Level_" + level_num);
        TalkingDataGA.OnEvent("UseHintOne", data);
    }

    public void GAUseHintClearAtLevel(int level_num)
    {
        if (!KMGlobalVar.isMobile)
            return;

        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("Level", "Level_" + level_num);
        TalkingDataGA.OnEvent("UseHintClear", data);
    }

    public void GAChargeRequest(string iap_name, double currencyAmount, double virtualCurrencyAmount)
    {
        if (!KMGlobalVar.isMobile)
            return;
        // Joins the device identifier with whole seconds since the level loaded; 12.8 seconds
        // truncates to 12, ending the ID in "_12".
        curOrderID = "Order_" + SystemInfo.deviceUniqueIdentifier + "_" + (int)Time.timeSinceLevelLoad;
        Debug.Log("Order ID: " + curOrderID);
        TDGAVirtualCurrency.OnChargeRequest(curOrderID, iap_name, currencyAmount, "USD", virtualCurrencyAmount, "AppStore");//currencyType is ISO 4217 (USD)
    }

    /// <summary>
    /// Confirms the order stored by the latest GAChargeRequest call.
    /// </summary>
    public void GAChargeSuccess()
    {
        if (!KMGlobalVar.isMobile)
            return;
        TDGAVirtualCurrency.OnChargeSuccess(curOrderID);
    }

    public void GAShareToSocial()
    {
        if (!KMGlobalVar.isMobile)
            return;
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("Platform", string.Empty);
        TalkingDataGA.OnEvent("ShareToSocial", data);
    }
}
