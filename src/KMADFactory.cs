/*
 * Chooses an ad network at random by weight and returns a new wrapper for it. The static
 * constructor parses the default rate string into adRates and fills usedAdTypes in the same order,
 * so rate i weights type i.
 */
using UnityEngine;
using System.Collections.Generic;

public class KMADFactory
{
    public static List<KMADNetworkType> usedAdTypes;
    public static List<int> adRates;
    
    
    private const string ADRATE_NORMAL = "70:20:10";


    static KMADFactory()
    {
        usedAdTypes = new List<KMADNetworkType>();
        adRates = new List<int>();
        SetupADRate(ADRATE_NORMAL);
        
        usedAdTypes.Add(KMADNetworkType.AdMobFullScreen);
        usedAdTypes.Add(KMADNetworkType.Chartboost);
        usedAdTypes.Add(KMADNetworkType.AdMobBanner);
    }

    public static IKMADNetwork CreateNewAD()
    {
        KMADNetworkType adType = GetNextADType();

       
		Debug.Log("=============== Creating new ad: " + adType.ToString());
        switch (adType)
        {
            case KMADNetworkType.AdMobFullScreen:
                return new KMAD_AdMobFullScreen();

            case KMADNetworkType.AdMobBanner:
                return new KMAD_AdMobBanner();

            case KMADNetworkType.Chartboost:
                return new KMAD_Chartboost();

            default:
                return new KMAD_AdMobFullScreen();
        }
    }

    /// <summary>
    /// Clears the list first, then skips empty pieces such as the one in "70::10". A non-numeric
    /// piece makes Convert.ToInt32 throw, which leaves the list partly filled.
    /// </summary>
    public static void SetupADRate(string str_rate)
    {

        string[] str_arr = str_rate.Split(':');
        adRates.Clear();
        for (int i = 0; i < str_arr.Length; i++)
        {
            if (string.IsNullOrEmpty(str_arr[i]))
                continue;
            adRates.Add(System.Convert.ToInt32(str_arr[i]));
        }

    }

    private static KMADNetworkType GetNextADType()
    {
        KMADNetworkType adType = KMADNetworkType.None;
        // Range with ints excludes 100, giving rolls from 0 to 99. With 70:20:10, a roll of 75
        // passes 70 and stops at 90, which picks Chartboost. Rates that sum to less than 100 can
        // leave None, and that falls back to full screen.
        int randomNum = UnityEngine.Random.Range(0, 100);
        int total_rate = 0;
        for (int i = 0; i < adRates.Count; i++)
        {
            total_rate += adRates[i];
            if (randomNum < total_rate && i<usedAdTypes.Count)
            {
                
                adType = usedAdTypes[i];
                break;
   
            }
        }

        if (adType == KMADNetworkType.None)
        {
            adType = KMADNetworkType.AdMobFullScreen;
        }

        return adType;
    }


	

	
}
