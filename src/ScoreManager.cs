/*
 * Records unlocks and the ad-removal purchase as PlayerPrefs ints set to 1, under keys built from
 * zero-based level indices.
 */
using UnityEngine;

public class ScoreManager
{
	const int BIG_LEVELS = 6;
	public const int SMALL_LEVELS = 9;

	public static void UnlockLevel(int bigLevel, int smallLevel) {
		// For example, UnlockLevel(2, 4) writes the key UnlockLevel_2_4.
		PlayerPrefs.SetInt("UnlockLevel_" + bigLevel + "_" + smallLevel, 1);
	}

	public static void UnlockAdvLevel(int bigLevel, int smallLevel) {
		PlayerPrefs.SetInt("UnlockAdvLevel_" + bigLevel + "_" + smallLevel, 1);
	}

	public static int __old_GetCurUnlockBigLevel() {
		return PlayerPrefs.GetInt("CurUnlockBigLevel", 0);
	}

	public static int __old_GetCurUnlockSmallLevel() {
		return PlayerPrefs.GetInt("CurUnlockSmallLevel", 0);
	}

	public static int __old_GetUnlockLevel(int bigLevel) {
		return PlayerPrefs.GetInt("AdvUnlockCount_" + bigLevel, 0);
	}

	public static void UnlockAllBasicLevels() {
		// Loops over 6 big and 9 small levels, writing 54 keys from _0_0 to _5_8.
		for (int i = 0; i < BIG_LEVELS; i++) {
			for (int j = 0; j < SMALL_LEVELS; j++) {
				UnlockLevel(i, j);
			}
		}
	}

	public static void UnlockAdvanceLevel() {
		// The same 54 index pairs, under the UnlockAdvLevel_ prefix.
		for (int i = 0; i < BIG_LEVELS; i++) {
			for (int j = 0; j < SMALL_LEVELS; j++) {
				UnlockAdvLevel(i, j);
			}
		}
	}

	public static void BuyRemoveADs() {
		PlayerPrefs.SetInt("RemoveADs", 1);
	}
}
