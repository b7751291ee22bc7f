/*
 * Shows on a UILabel how many stars the player has collected in the current world, out of
 * Max_gwiazek. The world is picked from the loaded scene name's prefix, world1 to world4. The
 * count is summed from PlayerPrefs entries for levels 1 through LockLevel.levels.
 */
using UnityEngine;
public class World_score : MonoBehaviour {
	
	//Poziom na którym jesteœ
	private int levelIndex;

	
	private int gwiazdki_world1 = 0;
	private int gwiazdki_world2 = 0;
	private int gwiazdki_world3 = 0;
	private int gwiazdki_world4 = 0;

	//Ile Œwiat zawiera gwiazdek
	public int Max_gwiazek;

	//Text z informacj¹ ile siê zebra³o
	public UILabel gwiazdki_string;
	private void Start () {
		string name = Application.loadedLevelName;

		bool colorCheck1 = name.StartsWith ("world1");
		bool colorCheck2 = name.StartsWith ("world2");
		bool colorCheck3 = name.StartsWith ("world3");
		bool colorCheck4 = name.StartsWith ("world4");

				

		// A scene name that matches no prefix leaves the label unchanged.
		if (colorCheck1 == true) {
			for(int i=0;i < LockLevel.levels;i++){				
				levelIndex = i+1;			
				// Keys look like Stars1_3 for world 1, level 3, and a missing key reads as 0. The
				// label is rewritten on each pass, so it ends with the full sum.
				gwiazdki_world1 += PlayerPrefs.GetInt("Stars"+1.ToString()+"_"+levelIndex.ToString());
				gwiazdki_string.text= gwiazdki_world1.ToString()+"/"+Max_gwiazek.ToString();
			}
				}
		if (colorCheck2 == true) {
			for(int i=0;i < LockLevel.levels;i++){				
				levelIndex = i+1;			
				gwiazdki_world2 += PlayerPrefs.GetInt("Stars"+2.ToString()+"_"+levelIndex.ToString());
				gwiazdki_string.text= gwiazdki_world2.ToString()+"/"+Max_gwiazek.ToString();
			}
			}
		if (colorCheck3 == true) {
			for(int i=0;i < LockLevel.levels;i++){				
				levelIndex = i+1;			
				gwiazdki_world3 += PlayerPrefs.GetInt("Stars"+3.ToString()+"_"+levelIndex.ToString());
				gwiazdki_string.text= gwiazdki_world3.ToString()+"/"+Max_gwiazek.ToString();
			}
		
			}
		if (colorCheck4 == true) {
			for(int i=0;i < LockLevel.levels;i++){				
				levelIndex = i+1;			
				gwiazdki_world4 += PlayerPrefs.GetInt("Stars"+4.ToString()+"_"+levelIndex.ToString());
				gwiazdki_string.text= gwiazdki_world4.ToString()+"/"+Max_gwiazek.ToString();
			}
		}
	}	
}
