/*
 * Static state shared by the game's scripts: the robot under control, input results, play flags,
 * and the current level indices and robot count.
 */
using UnityEngine;

public class GlobalManager
{
	public static Transform curTarget;
	public static int curDirection;
	public static int canPlayerJump;
	public static bool isPlaying = true;
	public static bool isGameOver;
	public static bool isOppositeFlying;
	public static bool isCurTargetOnMovingPlatform;
	public static bool isCurTargetOnButton;
	public static int curBigLevel;
	public static int curSmallLevel;
	public static int curSmallLevelScore;
	public static bool isRunFromMenu;
	public static bool isLoadAdvanceLevel;
	public static int curLevelRobotsNum;

	public static void StartLoading()
	{
		isRunFromMenu = true;
		// Indices are zero-based and scene names are one-based, so big 0 and small 2 load
		// "Level_1_3".
		Application.LoadLevel("Level_" + (curBigLevel + 1) + "_" + (curSmallLevel + 1));
	}

	public static void PauseGameTime()
	{
		Time.timeScale = 0;
	}
}
