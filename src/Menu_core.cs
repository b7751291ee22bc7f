/*
 * Wires the main menu buttons to their panels and records which screen is up in the Menu
 * PlayerPrefs key: 1 for the main menu, 2 for world select. Start resets that key and the four
 * Comics keys on every load. Play and Back switch between the two screens, and Escape in Update
 * returns from world select.
 */
using UnityEngine;

public class Menu_core : MonoBehaviour {

	public GameObject Button_Play;
	public GameObject Button_Help;
	public GameObject Button_Our_game;
	public GameObject Button_Credits;
	public GameObject Button_Quit;
    
    public GameObject Help;
    public GameObject Menu_Glowne;
    public GameObject Credits;
    public GameObject Our_Game;
    public GameObject World_Select;
    public GameObject Realy_Quit;

    public GameObject Button_Quit_Yes;
    public GameObject Button_BACK;

    void Start () {

        // Runs on every Start, so Comics1 to Comics4 read 0 and Menu reads 1 whenever this menu
        // loads.
        PlayerPrefs.SetInt("Comics1", 0);
        PlayerPrefs.SetInt("Comics2", 0);
        PlayerPrefs.SetInt("Comics3", 0);
        PlayerPrefs.SetInt("Comics4", 0);
        PlayerPrefs.SetInt("Menu", 1);

        UIEventListener.Get(Button_Play).onClick            = onButtonPlay;
		UIEventListener.Get(Button_BACK).onClick			= onButtonBACK;
		UIEventListener.Get(Button_Help).onClick			= onButtonHelp;
		UIEventListener.Get(Button_Our_game).onClick		= onButtonOurgame;
		UIEventListener.Get(Button_Credits).onClick			= onButtonCredits;
		UIEventListener.Get(Button_Quit).onClick			= onButtonQuit;
        UIEventListener.Get(Button_Quit_Yes).onClick        = onButtonQuit_Yes;

        if (Input.GetKeyDown("escape")){Back();}
	}
	
	void Back(){			

				Realy_Quit.SetActiveRecursively (true);
	}

	void onButtonPlay(GameObject sender){

        Menu_Glowne.SetActive(false);
        // Setting the static Logo flag makes Logo skip its two-second splash the next time it
        // starts.
        Astro_m.Logo = true;
        World_Select.SetActive(true);
        PlayerPrefs.SetInt("Menu", 2);
	}

	void onButtonOurgame(GameObject sender){
	
		Our_Game.SetActive(true);

	}

	void onButtonHelp(GameObject sender){
	
       Help.SetActive(true);

   	}
	
	void onButtonCredits(GameObject sender){
	
		Credits.SetActive(true);
	}
	
	void onButtonQuit(GameObject sender){
			
			Realy_Quit.SetActive (true);
	}
	void onButtonQuit_Yes(GameObject sender){
		
		Application.Quit();
	}
    void onButtonBACK(GameObject sender)
    {

        World_Select.SetActive(false);
        Menu_Glowne.SetActive(true);
        PlayerPrefs.SetInt("Menu", 1);
    }
	void Update () {
  
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape only acts on the world select screen; on the main menu it is ignored here.
            if (PlayerPrefs.GetInt("Menu") == 2)
            {onButtonBACK(Button_BACK);}
        }

    }
}
