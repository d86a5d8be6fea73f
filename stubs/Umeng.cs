// Stand-in for the Umeng analytics plug-in: each call logs what it would report.
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Debug.Log("Umeng start " + appKey + " " + channelId); }
		public static void Event(string eventId) { Debug.Log("Umeng event " + eventId); }
	}

	public class GA : Analytics
	{
		public enum PaySource { AppStore }
		public enum BonusSource { Source2 }

		public static void StartLevel(string level) { Debug.Log("Umeng level start " + level); }
		public static void FinishLevel(string level) { Debug.Log("Umeng level finish " + level); }
		public static void FailLevel(string level) { Debug.Log("Umeng level fail " + level); }
		public static void SetUserLevel(int level) { Debug.Log("Umeng user level " + level); }

		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			Debug.Log("Umeng pay " + cash + " " + source + " " + item + " " + amount + " " + price);
		}

		public static void Buy(string item, int amount, double price) { Debug.Log("Umeng buy " + item + " " + amount + " " + price); }
		public static void Use(string item, int amount, double price) { Debug.Log("Umeng use " + item + " " + amount + " " + price); }
		public static void Bonus(double coin, BonusSource source) { Debug.Log("Umeng bonus " + coin + " " + source); }

		public static void Bonus(string item, int amount, double price, BonusSource source)
		{
			Debug.Log("Umeng bonus " + item + " " + amount + " " + price + " " + source);
		}
	}
}
