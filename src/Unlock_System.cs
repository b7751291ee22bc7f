/*
 * Fills a world map scene from saved progress: it first marks level 1 of worlds 1 to 3 as
 * unlocked, then, if the scene is named worldN, hides the lock object of each unlocked level and
 * shows its earned stars. It reads the LevelW_L flags written by UI_GUI.UnlockLevels and the
 * StarsW_L counts written by UI_GUI.Score.
 */
using UnityEngine;

public class Unlock_System : MonoBehaviour {

	int worldIndex; 
	int levelIndex;
	int unlock_level;
	int zablokowane;

	void Start () 
	{
		ZPlayerPrefs.Initialize("ZPLAYERPREFS_PASSWORD", SystemInfo.deviceUniqueIdentifier);

		// Do poszczególnych lvli!!! tylko pierwszy lvl odblokowany na start, reszta normalnie !!

		PlayerPrefs.SetInt("Level"+1+"_"+1,1); 
		PlayerPrefs.SetInt("Level"+2+"_"+1,1); 
		PlayerPrefs.SetInt("Level"+3+"_"+1,1); 
		
		for(int w = 1; w <= LockLevel.worlds; w ++)
		{
			if(Application.loadedLevelName == "world"+w) 
			{
				worldIndex = w; 
				CheckLockedLevels();

			PlayerPrefs.SetInt("Comics1",0);
			PlayerPrefs.SetInt("Comics2",0);
			PlayerPrefs.SetInt("Comics3",0);
			PlayerPrefs.SetInt("Comics4",0);
			}
		}
	}
	
	void CheckLockedLevels()
	{

		// Only the first 15 levels are checked unless the ZPlayerPrefs value Unlock_all_level
		// equals 2, in which case all LockLevel.levels are.
		if( ZPlayerPrefs.GetInt("Unlock_all_level") == 2 ) 
		{
			zablokowane = LockLevel.levels ;
			print("kupa");
		}
		else 
		{
			 zablokowane = 15;
		}


		for(int l = 0; l < zablokowane; l ++)
		{
			levelIndex = l+1;
			if(PlayerPrefs.GetInt("Level"+worldIndex.ToString()+"_"+levelIndex.ToString()) == 1)
			{
				GameObject.Find("LockedLevel"+(l+1)).active = false;
				
				Debug.Log("Unlocked");
				// Stored stars 0 to 3 switch the three Lg objects for that level; for example 2 on
				// level 4 turns Lg4_1 and Lg4_2 on and Lg4_3 off. Any other value leaves them
				// untouched.
				if(PlayerPrefs.GetInt("Stars"+worldIndex.ToString()+"_"+levelIndex.ToString()) == 3)
				{
					GameObject.Find("Lg"+(l+1)+"_1").active = true;
					GameObject.Find("Lg"+(l+1)+"_2").active = true;
					GameObject.Find("Lg"+(l+1)+"_3").active = true;
				}
				else if(PlayerPrefs.GetInt("Stars"+worldIndex.ToString()+"_"+levelIndex.ToString()) == 2)
				{
					GameObject.Find("Lg"+(l+1)+"_1").active = true;
					GameObject.Find("Lg"+(l+1)+"_2").active = true;
					GameObject.Find("Lg"+(l+1)+"_3").active = false;
				}
				else if(PlayerPrefs.GetInt("Stars"+worldIndex.ToString()+"_"+levelIndex.ToString()) == 1)
				{
					GameObject.Find("Lg"+(l+1)+"_1").active = true;
					GameObject.Find("Lg"+(l+1)+"_2").active = false;
					GameObject.Find("Lg"+(l+1)+"_3").active = false;
				}
				else if(PlayerPrefs.GetInt("Stars"+worldIndex.ToString()+"_"+levelIndex.ToString()) == 0)
				{
					GameObject.Find("Lg"+(l+1)+"_1").active = false;
					GameObject.Find("Lg"+(l+1)+"_2").active = false;
					GameObject.Find("Lg"+(l+1)+"_3").active = false;
				}
			}
		} 
	}
}
