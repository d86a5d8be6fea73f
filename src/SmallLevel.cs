/*
 * Level-select button that shows its level number and its stars, and starts loading that level
 * when clicked.
 */
using UnityEngine;

public class SmallLevel : MonoBehaviour {

	public UILabel labLevel;
	public UISprite sprStar;
	int bigIndex;
	int smallIndex;

	public const string strStarNameHead = "stars_";

	void OnClick()
	{
		GlobalManager.curBigLevel = bigIndex - 1;
		GlobalManager.curSmallLevel = smallIndex - 1;
		GlobalManager.StartLoading();
	}
	public void Init(int bigLevelIndex, int smallLevelIndex)
	{
		// Indices are stored one-based for the label. For example, Init(0,4) shows "5", and a
		// click sets curSmallLevel back to 4.
		bigIndex = bigLevelIndex+1;
		smallIndex = smallLevelIndex+1;
		labLevel.text = smallIndex.ToString();
	}

	public void SetStars(int count)
	{
		// A count of 2 gives the sprite name "stars_2".
		sprStar.spriteName = strStarNameHead + count;
	}
}
