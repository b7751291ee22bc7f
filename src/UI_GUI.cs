/*
 * Runs a level's in-game UI: it counts objects tagged Krysztal and Owoc at start, keeps the
 * collected counts on labels, plays pickup feedback, and at the end turns the collected counts
 * into a star rating saved in PlayerPrefs. Other scripts drive it through its public methods, such
 * as Unlock_Level calling Krysztal, Owoc and Score on pickups and rocket entry. Score must run
 * before the Next button is used, because its call to UnlockLevels sets worldIndex and levelIndex,
 * from which both the star key and the next scene name are built.
 */
using UnityEngine;

public class UI_GUI : MonoBehaviour {


#region zmienne

	protected string currentLevel;	// do levelsunlock
	protected int worldIndex;
	protected int levelIndex;
	public int TotalCrystalCount;
	public int TotalFruitCount;
	public int CrystalScore;
	public int FruitScore;
	public int TotalScore;
	public float YourScore;

	public int zebranekrysztaly;
	public int zebraneowoce;
	public AudioClip Podsumowanie_Sound;
	public AudioClip Serce_Sound;
	public AudioClip Fuel_Sound;
	public AudioClip Gwiazdka;

	public UILabel liczbakrysztalkow;
	public UILabel liczbaowocow;
	
	public GameObject serce;
	public GameObject particle_serce;
	public GameObject karnister;
	public GameObject particle_karnister;
	public GameObject menu;
	public GameObject next;
	public GameObject restart;
	public GameObject menuG;
	public GameObject restartG;
	public GameObject Zoom;
	public GameObject Podsumowanie;
	public GameObject Game_Over;

	GameObject[] Crystal;
	GameObject[] Fruit;

	public GameObject OneStar;
	public GameObject TwoStar;
	public GameObject ThreeStar;

	public float OneStars;
	public float TwoStars;
	public float ThreeStars;
		
	
	protected Animator OpenRocket;
	public GameObject[] CurrentKrysztal;

	GameObject Cam ;
	ObjectCameraFit Camera;
	
#endregion
	
	void Start () {
		
		ZPlayerPrefs.Initialize("ZPLAYERPREFS_PASSWORD", SystemInfo.deviceUniqueIdentifier);

		// Tries three camera names in order and keeps the first found; its ObjectCameraFit
		// receives the zoom state.
		Cam = GameObject.Find("Camera_swiat_1") ;
		if(Cam == null)
		{	Cam = GameObject.Find("Camera_swiat_2");
			if(Cam == null)
			{	Cam = GameObject.Find("Camera_swiat_3");
			}
		}
		Camera = Cam.GetComponent<ObjectCameraFit>();
	
	// listener aktywacje//
		
		UIEventListener.Get(Zoom).onPress = onButtonZoom;
		UIEventListener.Get(menu).onClick = onButtonMenu;
		UIEventListener.Get(next).onClick = onButtonNext;
		UIEventListener.Get(restart).onClick = onButtonRestart;
		UIEventListener.Get(restartG).onClick = onButtonRestartG;
		UIEventListener.Get(menuG).onClick = onButtonMenuG;

		currentLevel = Application.loadedLevelName; 	// do levelsunlock

		Crystal = GameObject.FindGameObjectsWithTag("Krysztal");	// znajdz krysztaly
		TotalCrystalCount = Crystal.Length;

		Fruit = GameObject.FindGameObjectsWithTag("Owoc");			//znajdz owoce 
		TotalFruitCount = Fruit.Length;
		
		liczbakrysztalkow.text = zebranekrysztaly.ToString()+ "/"+TotalCrystalCount.ToString();
		liczbaowocow.text = zebraneowoce.ToString()+ "/"+TotalFruitCount.ToString();

// w punkty

		TotalScore = (TotalCrystalCount*100)+(TotalFruitCount*50);

		// Star thresholds are fixed fractions of the maximum score. Example: 4 crystals and 2
		// fruits give TotalScore 500, so one, two and three stars need 125, 250 and 375.
		OneStars = TotalScore*0.25f;
		TwoStars = TotalScore*0.5f;
		ThreeStars = TotalScore*0.75f;
	}

	public void Finish ()
{
		GetComponent<AudioSource>().PlayOneShot(Gwiazdka);
}
		
	public	void Krysztal () 
{
		zebranekrysztaly ++;
		liczbakrysztalkow.text = zebranekrysztaly.ToString()+ "/"+TotalCrystalCount.ToString();
}
	/// <summary>
	/// Shows one CurrentKrysztal entry per collected item up to five: counts 1 to 5 map to indices
	/// 0 to 4.
	/// </summary>
	public	void Wpadniecie_Krysztala ()
{
	if (zebranekrysztaly <6)
	{
		int krysztalkulka = zebranekrysztaly-1;
		CurrentKrysztal[krysztalkulka].SetActive(true);
	}
}

	public	void Owoc () 
{
		zebraneowoce ++ ;
		liczbaowocow.text = zebraneowoce.ToString()+ "/"+TotalFruitCount.ToString();
}
	public	void Serce ()
{
		// Rewinding before enabling makes the scale tween replay from its start on every call, not
		// just the first.
		serce.GetComponent<TweenScale>().ResetToBeginning();
		serce.GetComponent<TweenScale>().enabled = true ;
		particle_serce.SetActive(true);

		if(Serce_Sound != null) GetComponent<AudioSource>().PlayOneShot(Serce_Sound);

	}
	
	public	void  Paliwo ()
{
		karnister.GetComponent<TweenScale>().ResetToBeginning();
		karnister.GetComponent<TweenScale>().enabled = true ;
		particle_karnister.SetActive(true);
		if(Fuel_Sound != null) GetComponent<AudioSource>().PlayOneShot(Fuel_Sound);

	}

	public	void Score ()
{
	Podsumowanie.SetActive(true);
	
	UnlockLevels();
	
	// Same weights as TotalScore. Example: with thresholds 125/250/375, 2 crystals and 1 fruit
	// give 250, which lands in the two-star branch. If the level has no tagged objects every
	// threshold is 0, so a score of 0 reaches the three-star branch.
	YourScore = (zebranekrysztaly*100)+(zebraneowoce*50);
	
	if(YourScore < OneStars)
	{
		Debug.Log(" > 0" );
		OneStar.SetActive(false);
		TwoStar.SetActive(false);
		ThreeStar.SetActive(false);
		// After UnlockLevels, levelIndex holds the next level, so levelIndex-1 stores the stars
		// under the level just played.
		PlayerPrefs.SetInt("Stars"+worldIndex.ToString()+"_"+(levelIndex-1).ToString(),0);	
	}
	else if(YourScore >= OneStars && YourScore < TwoStars)
	{
		Debug.Log(" > 1" );
		OneStar.SetActive(true);
		TwoStar.SetActive(false);
		ThreeStar.SetActive(false);
		PlayerPrefs.SetInt("Stars"+worldIndex.ToString()+"_"+(levelIndex-1).ToString(),1);
	}
	
	else if(YourScore >= TwoStars && YourScore < ThreeStars)
	{
		Debug.Log(" > 2" );
		OneStar.SetActive(true);
		TwoStar.SetActive(true);
		ThreeStar.SetActive(false);
		PlayerPrefs.SetInt("Stars"+worldIndex.ToString()+"_"+(levelIndex-1).ToString(),2);
	}
	else if(YourScore >= ThreeStars)
	{
		Debug.Log(" > 3" );
		OneStar.SetActive(true);
		TwoStar.SetActive(true);
		ThreeStar.SetActive(true);
		PlayerPrefs.SetInt("Stars"+worldIndex.ToString()+"_"+(levelIndex-1).ToString(),3);
	}
}
	
	/// <summary>
	/// Matches the loaded scene against names LevelW_L for worlds 1 to LockLevel.worlds and levels
	/// 1 to LockLevel.levels-1, and on a match marks the following level as unlocked. Example:
	/// Level2_4 sets worldIndex 2 and levelIndex 5 and writes Level2_5 = 1.
	/// </summary>
	protected void UnlockLevels()
	{
		for(int w = 0; w < LockLevel.worlds; w ++)
		{
			for(int l = 1; l <LockLevel.levels; l ++)
			{
				if(currentLevel == "Level"+(w+1).ToString()+"_"+l.ToString()) // do levelsunlock
				{
					worldIndex = w+1; 
					levelIndex = l+1;
					
					PlayerPrefs.SetInt("Level"+worldIndex.ToString()+"_"+levelIndex.ToString(),1);
					
					// On Level1_15 the unlock just written is reset to 0 unless the ZPlayerPrefs
					// value Unlock_all_level equals 2.
					if(Application.loadedLevelName == "Level1_15" && ZPlayerPrefs.GetInt("Unlock_all_level") != 2)
					{
						PlayerPrefs.SetInt("Level"+worldIndex.ToString()+"_"+levelIndex.ToString(),0);
					}	
				}
			}
		}
	}	
	

//--- onclick ---//	

	void onButtonZoom(GameObject sender,bool pressedzoom)
	{
		// onPress reports true on press and false on release, so zoom stays on only while the
		// button is held.
		Camera.zoom = pressedzoom;
	}

	void onButtonMenu(GameObject sender)
	{
		// Time.timeScale carries over across scene loads, so it is reset to 1 before leaving.
		Time.timeScale = 1;
		Application.LoadLevel("world1");
	}
	
	void onButtonRestart(GameObject sender)
	{
		
		// Undoes what Unlock_Level does on rocket entry (Jetpack and Rotate off, body kinematic)
		// before the scene is reloaded.
		Astro_m.Astro_O.GetComponent<Jetpack>().enabled = true;
		Astro_m.Astro_O.GetComponent<Rotate>().enabled = true;
		Astro_m.Astro_O.GetComponent<Rigidbody2D>().isKinematic = false;
		
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	void onButtonMenuG(GameObject sender)
	{
		Time.timeScale = 1;
		Application.LoadLevel("world1");
	}
	
	void onButtonRestartG(GameObject sender)
	{
		Astro_m.Astro_O.GetComponent<Jetpack>().enabled = true;
		Astro_m.Astro_O.GetComponent<Rotate>().enabled = true;
		Astro_m.Astro_O.GetComponent<Rigidbody2D>().isKinematic = false;
		
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void onButtonNext(GameObject sender)
	{
		Time.timeScale = 1;
		
		// Level1_15 goes to the tryfull scene unless Unlock_all_level is 2; the world-ending
		// levels below go to world scenes; any other level loads LevelW_L built from the indices
		// set by UnlockLevels, which name the next level.
		if(Application.loadedLevelName == "Level1_15")
		{
			if(ZPlayerPrefs.GetInt("Unlock_all_level") != 2)
			{
				
				var 	wynik =	ZPlayerPrefs.GetInt("Unlock_all_level");
				print(wynik);
				Application.LoadLevel("tryfull") ;
			}
			
			if(ZPlayerPrefs.GetInt("Unlock_all_level") == 2)
			{
				Application.LoadLevel("Level"+worldIndex.ToString()+"_"+(levelIndex).ToString());
			}
		}		
		
		else if(Application.loadedLevelName == "Level1_30")
		{
				Application.LoadLevel("World1");
		}
		else if(Application.loadedLevelName == "Level2_15")
		{
				Application.LoadLevel("World2");
		}
		
		else if(Application.loadedLevelName == "Level3_9")
		{
				Application.LoadLevel("World3_end");
		}
		
		else
		{
			Application.LoadLevel("Level"+worldIndex.ToString()+"_"+(levelIndex).ToString());
		}
	}
	
}
