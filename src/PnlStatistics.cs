/*
 * Shows a star count on a results panel, and switches the next-section and expert sprites to their
 * "no" images when those are not kept. HideInfo hides both sprites.
 */
using UnityEngine;

public class PnlStatistics : MonoBehaviour {

	public UISprite sprNext;
	public UISprite sprExpert;
	const string sprNameNext = "next_section_unlocked_no";
	const string sprNameExpert = "expert_levels_unlocked_no";

	public UILabel labCount;
	
	public void SetInfo (string starsCount, bool isKeepNext, bool isKeepExpert)
	{
		labCount.text = starsCount;
		// Sprites are only ever switched to the "no" names here, never back.
		if(!isKeepNext)
			sprNext.spriteName = sprNameNext;
		if(!isKeepExpert)
			sprExpert.spriteName = sprNameExpert;
	}

	public void HideInfo()
	{
		KMTools_RobotBros.SetActive (sprNext.gameObject, false);
		KMTools_RobotBros.SetActive (sprExpert.gameObject, false);
	}
}
