/*
 * On start, replays the old ScoreManager unlock progress through the new unlock calls, then sets a
 * PlayerPrefs flag so later starts return early.
 */
using UnityEngine;

public class MigrateUnlockData : MonoBehaviour {
	
	private string hasMigrateKey = "RobotBros_HasMigrateUnlockData";

	void Start()
	{
		this.Migrate();
	}

	private void Migrate()
	{
		int hasMigrateData = PlayerPrefs.GetInt(hasMigrateKey, 0);
		if(hasMigrateData == 1)
		{
			return;
		}
		
		D.I("migrate old data to new data....");
		int bigLevel = ScoreManager.__old_GetCurUnlockBigLevel();
		int smallLevel = ScoreManager.__old_GetCurUnlockSmallLevel();
		
		for(int i=0; i<bigLevel; i++)
		{
			for(int j=0; j<ScoreManager.SMALL_LEVELS; j++)
			{
				ScoreManager.UnlockLevel(i, j);
			}
		}
		// With bigLevel 2 and smallLevel 3, this unlocks (2,0) to (2,2), after all small levels of
		// big levels 0 and 1.
		for(int i=0; i<smallLevel; i++)
		{
			ScoreManager.UnlockLevel(bigLevel, i);
		}
		
		for(int i=0; i<bigLevel; i++)
		{
			int bigLevelLock = ScoreManager.__old_GetUnlockLevel(i);
			
			for(int j=0; j<bigLevelLock; j++)
			{
				ScoreManager.UnlockAdvLevel(i, j);
			}
		}
		
		
		
		PlayerPrefs.SetInt(hasMigrateKey, 1);
	}


}
