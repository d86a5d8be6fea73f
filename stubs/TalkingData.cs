// Stand-in for the TalkingData analytics plug-in: each call logs what it would report.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum AccountType { ANONYMOUS }

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId) { Debug.Log("TalkingData start " + appId + " " + channelId); }
	public static void OnEnd() { Debug.Log("TalkingData end"); }
	public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		Debug.Log("TalkingData event " + actionId + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}

public class TDGAAccount
{
	string accountId;

	public static TDGAAccount SetAccount(string accountId)
	{
		Debug.Log("TalkingData account " + accountId);
		return new TDGAAccount { accountId = accountId };
	}

	public void SetAccountType(AccountType type) { Debug.Log("TalkingData account " + accountId + " type " + type); }
}

public static class TDGAMission
{
	public static void OnBegin(string missionId) { Debug.Log("TalkingData mission begin " + missionId); }
	public static void OnCompleted(string missionId) { Debug.Log("TalkingData mission completed " + missionId); }
	public static void OnFailed(string missionId, string cause) { Debug.Log("TalkingData mission failed " + missionId + " " + cause); }
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		Debug.Log("TalkingData charge request " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
	}

	public static void OnChargeSuccess(string orderId) { Debug.Log("TalkingData charge success " + orderId); }
}
