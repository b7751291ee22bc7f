/*
 * Opens a pause menu on Escape by freezing time and playing scale and position tweens forward. It
 * closes the menu from three button handlers that reverse those tweens and set time running again.
 * Start wires the Menu, Unpause and Restart buttons through UIEventListener. Ui_Quit_Close reads
 * the Active and restart flags to hide the menu once it is no longer active, or to reload the
 * current scene after Restart was chosen.
 */
using UnityEngine;
using DG.Tweening;

public class Pause : MonoBehaviour {
    public GameObject Menu;
    public GameObject Unpause;
    public GameObject Restart;
    public GameObject Pause_Menu;
    public GameObject Tween;
    private GameObject alpha;

    private bool Active;
    private bool restart;

	void Start () {
        alpha = GameObject.Find("UI GUI");
        UIEventListener.Get(Menu).onClick = onButtonMenu;
        UIEventListener.Get(Unpause).onClick = onButtonUnpause;
        UIEventListener.Get(Restart).onClick = onButtonRestart;
    }

    void OnClick()
    {
        // A timeScale of zero stops scaled time while the menu is open; each of the three button
        // handlers sets it back to 1.
        Time.timeScale = 0;

        Pause_Menu.SetActiveRecursively(true);

        Active = true;
        restart = false;

        Pause_Menu.SetActive(true);
        //tween
        Tween.GetComponent<TweenScale>().PlayForward();
        Tween.GetComponent<TweenScale>().enabled = true;

        Tween.GetComponent<TweenPosition>().PlayForward();
        Tween.GetComponent<TweenPosition>().enabled = true;

        Active = true;
    }

    void onButtonMenu(GameObject sender)
    {
        //tween
        Tween.GetComponent<TweenScale>().PlayReverse();
        Tween.GetComponent<TweenPosition>().PlayReverse();

        Time.timeScale = 1;

        // Only scenes whose names start with Level1 to Level4 lead back to a world scene; any
        // other scene loads nothing here, although time has already been restored.
        string nazwa = Application.loadedLevelName;
        bool isLevel1 = nazwa.StartsWith("Level1");
        bool isLevel2 = nazwa.StartsWith("Level2");
        bool isLevel3 = nazwa.StartsWith("Level3");
        bool isLevel4 = nazwa.StartsWith("Level4");

        if (isLevel1)
        {
            Application.LoadLevel("world1");
        }
        if (isLevel2)
        {
            Application.LoadLevel("world2");
        }
        if (isLevel3)
        {
            Application.LoadLevel("world3");
        }
        if (isLevel4)
        {
            Application.LoadLevel("world4");
        }
        Active = false;
    }

    void onButtonUnpause(GameObject sender)
    {
        //tween
        Tween.GetComponent<TweenScale>().PlayReverse();
        Tween.GetComponent<TweenPosition>().PlayReverse();

        Active = false;
        Time.timeScale = 1;
        Active = false;
    }

    void onButtonRestart(GameObject sender)
    {
        //tween
        Tween.GetComponent<TweenScale>().PlayReverse();
        Tween.GetComponent<TweenPosition>().PlayReverse();

        Time.timeScale = 1;
        // This only flags the reload for Ui_Quit_Close to carry out. Active is still true from
        // OnClick, so that call reloads the scene instead of hiding the menu.
        restart = true;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            alpha.GetComponent<TweenAlpha>().enabled = true;
            OnClick();
         
        }
    }

    /// <summary>
    /// The menu is hidden only after Unpause or Menu has cleared Active. This method never changes
    /// timeScale, so time runs again only if a button handler has already reset it.
    /// </summary>
    public void Ui_Quit_Close()
    {
        if (!Active)
        {
            Pause_Menu.SetActive(false);
        }
        if (restart)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

}
