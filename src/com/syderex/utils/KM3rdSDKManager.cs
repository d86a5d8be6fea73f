using UnityEngine;

#if UNITY_ANDROID


#endif


namespace com.syderex.utils
{
    public class KM3rdSDKManager : MonoBehaviour
    {
        #region Fields
        private static KM3rdSDKManager instance;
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

        private string curOrderID	=	string.Empty;

        #endregion Fields




        #region Lifecycles


        // Use this for initialization
        void Start()
        {
            GAStart();    
        }

        void OnDestroy()
        {
            GAEnd();
        }

        #endregion Lifecycles



        #region Game Analysis
        public void GAStart()
        {
            if (!KMGlobalVar.isMobile)
                return;

            Debug.Log("Game Analysis Start....");
            Umeng.Analytics.StartWithAppKeyAndChannelId(KMGlobalVar.UMengID, "GooglePlay");
        }


        public void GAEnd()
        {
            if (!KMGlobalVar.isMobile)
                return;


        }


        // Game level setting
        public void GALevelStart(string level_id)
        {
            if (!KMGlobalVar.isMobile)
                return;
            Umeng.GA.StartLevel(level_id);
            Debug.LogWarning("*********  GAStart: " + level_id);
        }

        public void GALevelCompleted(string level_id)
        {
            if (!KMGlobalVar.isMobile)
                return;
            Umeng.GA.FinishLevel(level_id);
        }

        public void GALevelFailed(string level_id)
        {
            if (!KMGlobalVar.isMobile)
                return;
            Umeng.GA.FailLevel(level_id);
        }

        public void GASetUserLevel(int level_num)
        {
            if (!KMGlobalVar.isMobile)
                return;
            Umeng.GA.SetUserLevel(level_num);
        }

        // GA Actions
        public void GAUseHintOneAtLevel(int level_num)
        {
            if (!KMGlobalVar.isMobile)
                return;

        }

        public void GAUseHintClearAtLevel(int level_num)
        {
            if (!KMGlobalVar.isMobile)
                return;
        }

        public void GAChargeRequest(string iap_name, double currencyAmount, double virtualCurrencyAmount)
        {
            if (!KMGlobalVar.isMobile)
                return;

            curOrderID = "Order_" + SystemInfo.deviceUniqueIdentifier + "_" + (int)	Time.timeSinceLevelLoad;


			Debug.Log("Order ID: " + curOrderID);
			
			Umeng.GA.Pay(currencyAmount, Umeng.GA.PaySource.AppStore, iap_name, 1, virtualCurrencyAmount);

        }

        public void GAChargeSuccess()
        {
            if (!KMGlobalVar.isMobile)
                return;
        }

        public void GABuyGold(int amount, float price)
        {
            if (!KMGlobalVar.isMobile)
                return;
            Umeng.GA.Buy("Gold", amount, price);
        }

        public void GABuyCoins(int gold_count)
        {
            if (!KMGlobalVar.isMobile)
                return;
			Umeng.GA.Use("Gold", gold_count, gold_count);
        }

        public void GAExchangeGodJades(int gold_count)
        {
            if (!KMGlobalVar.isMobile)
                return;
			Umeng.GA.Use("Gold", gold_count, gold_count);
			Umeng.GA.Buy("GodJade", 5, gold_count);
        }


        public void GAShareToSocial()
        {
            if (!KMGlobalVar.isMobile)
                return;
			Umeng.Analytics.Event("ShareToSocial");
        }

        public void GASendALiveMessage()
        {
			Umeng.Analytics.Event("SendALiveMessage");
        }

        public void GABonousGold(int amount)
        {
			Umeng.GA.Bonus((double)amount, Umeng.GA.BonusSource.Source2);
        }

        public void GABonousGodJade(int amount)
        {
			Umeng.GA.Bonus("GodJade", amount, 1.0, Umeng.GA.BonusSource.Source2);
        }


        public void ValidateIAP(string productId, decimal price, string currency, string receipt = null, string signature = null)
        {
        }
		

	
        #endregion Game Analysis



        #region Enums

        public enum ESocialPlatform
        {
            Facebook = 0,
            Twitter = 1,
        }

        #endregion Enums
    }



}
