/*
 * Sets up the world selection screen from saved progress, in one of two modes picked by
 * Level_gwiazdki. Without stars it counts unlocked levels per world from the LevelW_L flags; with
 * stars it sums the StarsW_L counts, writes each total against its maximum and shows how many more
 * are needed. A world 1 total at or above Unlock_world2_lvl opens world 2, and a world 2 total at
 * or above Unlock_world3_lvl opens world 3; world 3's total is only counted or shown.
 */
using UnityEngine;

public class Unlock_World : MonoBehaviour {

	int levelIndex;

	public bool Level_gwiazdki ;

	public GameObject world2;
	public GameObject world2_kludka;
	public GameObject world2_jasnosc;

	public GameObject world3;
	public GameObject world3_kludka;
	public GameObject world3_jasnosc;

	public int Unlock_world2_lvl; // min ilosc gwiazdek do otwarcia 2 świata
	public int Unlock_world3_lvl;

	public int gwiazdki_world1; //Ilosc zebranych gwiazdek
	public int unlocklevel_world1 ; 
	public int gwiazdki_world2;
	public int unlocklevel_world2 ; 
	public int gwiazdki_world3;
	public int unlocklevel_world3 ;

	public int Max_gwiazek_world1;
	public int Max_gwiazek_world2;
	public int Max_gwiazek_world3;
	public int Max_gwiazek_world4;

	public UILabel gwiazdki_world1_string;
	public UILabel gwiazdki_world2_string;
	public UILabel gwiazdki_world3_string;
	public UILabel gwiazdki_world4_string;
	
	 public UILabel unlock_gwiazdki_world2;
	 public GameObject unlock_gwiazdki_world2_obj;
	 public UILabel unlock_gwiazdki_world3; 
	 public GameObject unlock_gwiazdki_world3_obj; 
	 public UILabel unlock_gwiazdki_world4;
	  public GameObject unlock_gwiazdki_world4_obj;  

	public GameObject Score2;
	public GameObject Score3;

	void Start () 
	{	
		if( Level_gwiazdki == false )
			{
				for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					// Each flag is 0 or 1, so the sum is the number of unlocked levels. The gate
					// is checked after every level, so the last pass decides: Score2 is hidden on
					// passes below the threshold and shown again by UnlockWorld2 once the running
					// total reaches it.
					unlocklevel_world1 += PlayerPrefs.GetInt("Level"+1+"_"+levelIndex.ToString());
					
					if(Unlock_world2_lvl <= unlocklevel_world1)
					{		UnlockWorld2();
							unlock_gwiazdki_world2_obj.SetActive(false);
					}
					else  
					{
						
						Score2.SetActive(false);
					}
				} 
				
		for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					// Same pattern as world 1, gating world 3 on world 2's count of unlocked
					// levels.
					unlocklevel_world2 += PlayerPrefs.GetInt("Level"+2+"_"+levelIndex.ToString());
					
					if(Unlock_world3_lvl <= unlocklevel_world2)
					{
							UnlockWorld3();
							unlock_gwiazdki_world3_obj.SetActive(false);
					}
					else  
					{
					
						Score3.SetActive(false);
					}
				} 
				
		for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					unlocklevel_world3 += PlayerPrefs.GetInt("Level"+3+"_"+levelIndex.ToString());
				} 
			}
//---------jesli dodajemy Gwiazdki do Gry---------//
		
		if(Level_gwiazdki == true)
	
	{
	
	
	for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					// Running star total; the label is rewritten on each pass, so it ends up
					// showing the full sum.
					gwiazdki_world1 += PlayerPrefs.GetInt("Stars"+1+"_"+levelIndex.ToString());
					gwiazdki_world1_string.text = gwiazdki_world1.ToString()+"/"+Max_gwiazek_world1.ToString();
					
					if(Unlock_world2_lvl <= gwiazdki_world1)
					{		UnlockWorld2();
							unlock_gwiazdki_world2_obj.SetActive(false);
					}
					else  
					{
						
						Score2.SetActive(false);
					}
					
					// Stars still needed for world 2. Example: threshold 20 with 12 stars shows 8.
					int ileworld2 = Unlock_world2_lvl-gwiazdki_world1;
					unlock_gwiazdki_world2.text = ileworld2.ToString();
				} 
				
		for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					gwiazdki_world2 += PlayerPrefs.GetInt("Stars"+2+"_"+levelIndex.ToString());
					gwiazdki_world2_string.text = gwiazdki_world2.ToString()+"/"+Max_gwiazek_world2.ToString();
					
					if(Unlock_world3_lvl <= gwiazdki_world2)
					{
							UnlockWorld3();
							unlock_gwiazdki_world3_obj.SetActive(false);
					}
					else  
					{
					
						Score3.SetActive(false);
					}
					
					// Counts world 2's stars, as the gate does. Example: threshold 30 with 10
					// stars shows 20.
					int ileworld3 = Unlock_world3_lvl - gwiazdki_world2;
					unlock_gwiazdki_world3.text = ileworld3.ToString();
				} 
				
		for(int l = 0; l < LockLevel.levels; l ++) // wartosc maks poziomu '15'
				{
					levelIndex = l+1;
					gwiazdki_world3 += PlayerPrefs.GetInt("Stars"+3+"_"+levelIndex.ToString());
					gwiazdki_world3_string.text = gwiazdki_world3.ToString()+"/"+Max_gwiazek_world3.ToString();
				} 
	
	}

	}
	
	/// <summary>
	/// Can run several times in one Start, once per level pass at or past the threshold; each run
	/// sets the same state.
	/// </summary>
	void UnlockWorld2() //odblokowanie świata
	{
		world2.GetComponent<LoadLevel_OnClick>().Disable = false;
		world2_kludka.active = false;
		world2_jasnosc.GetComponent<UISprite>().color = new Color(255f,255f,255f);
		Score2.SetActive(true);
		
	}
	
	void UnlockWorld3() //odblokowanie świata
	{
		world3.GetComponent<LoadLevel_OnClick>().Disable = false;
		world3_kludka.active = false;
		world3_jasnosc.GetComponent<UISprite>().color = new Color(255f,255f,255f);
		Score3.SetActive(true);
		
	}
}
