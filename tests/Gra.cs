// Test helpers: a fresh start of a scene, taps as NGUI sends them, and the menu scene built in
// code as its Unity scene would set it up.
using System;
using UnityEngine;
using Xunit;
using static Scena;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Gra
{
	// The game has run a while before a test's scene, as after the menus.
	static Gra() => Engine.Run(2.1f);

	// Loads the scene from a clean state (saved prefs, time scale, keys, tilt, random seed, logo flag).
	public static void Wczytaj(string name, Action build)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		foreach (string k in new[] { "a", "d", "w", "escape" }) Input.SetKey(k, false);
		Input.acceleration = Vector3.zero;
		UnityEngine.Random.InitState(1);
		Astro_m.Logo = false;
		Engine.scenes[name] = build;
		Application.LoadLevel(name);
	}

	// Level1_1 of the example, with what a test adds to it, after its first frame.
	public static void Poziom(Action extra = null)
	{
		Wczytaj("Level1_1", () => { Level1_1(); extra?.Invoke(); });
		Engine.Frame();
	}

	public static GameObject Go(string name) => GameObject.Find(name);
	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static void Klik(GameObject g) => g.SendMessage("OnClick");
	public static void Klik(string name) => Klik(Go(name));
	public static void Trzymaj(string name, bool down) => Go(name).SendMessage("OnPress", down);
	public static UI_GUI Hud => Get<UI_GUI>("UI GUI");
	public static GameObject Astro => Astro_m.Astro_O;
	public static PlayerHealth Zdrowie => Astro.GetComponent<PlayerHealth>();
	public static bool Gra_(AudioSource s, string clip) => s.played.Exists(c => c.name == clip);

	// Frames until the condition holds, for at most s seconds.
	public static bool Az(Func<bool> warunek, float s)
	{
		for (int i = 0; i < s * 60 && !warunek(); i++) Engine.Frame();
		return warunek();
	}

	// A panel's tweens, off until played; the one of T closes the panel when it finishes.
	public static GameObject Panel<T>(string name, Transform parent, Action onFinished) where T : UITweener
	{
		GameObject g = Obiekt(name, 0, 0, parent);
		g.Dodaj<TweenScale>(t => t.from = Vector3.zero);
		g.Dodaj<TweenPosition>();
		g.Dodaj<TweenRotation>(t => t.to = new Vector3(0, 0, 90));
		foreach (UITweener t in new UITweener[] { g.GetComponent<TweenScale>(), g.GetComponent<TweenPosition>(), g.GetComponent<TweenRotation>() }) t.enabled = false;
		g.GetComponent<T>().onFinished.Add(onFinished);
		return g;
	}

	// The main menu scene: logo, main menu, world select, help, credits, our game, quit dialog.
	public static void Menu()
	{
		GameObject black = Obiekt("Black");
		TweenAlpha fade = black.Dodaj<TweenAlpha>(t => t.from = 0);
		GameObject menu = Ukryty("Menu");
		Transform m = menu.transform;
		Logo logo = Obiekt("Logo_core").Dodaj<Logo>(l => { l.Black = black; l.logo = Ukryty("Logo"); l.Menu = menu; });
		fade.onFinished.Add(logo.Disable_Logo);
		GameObject glowne = Obiekt("Menu_Glowne", 0, 0, m), quit = Ukryty("Realy_Quit", m);
		Menu_core core = Obiekt("Menu_core").Dodaj<Menu_core>(c =>
		{
			c.Menu_Glowne = glowne;
			c.World_Select = Ukryty("World_Select", m);
			c.Help = Ukryty("Help", m);
			c.Credits = Ukryty("Credits", m);
			c.Our_Game = Ukryty("Our_Game", m);
			c.Realy_Quit = quit;
			c.Button_Play = Obiekt("Button_Play", 0, 0, glowne.transform);
			c.Button_Our_game = Obiekt("Button_Our_game", 0, 0, glowne.transform);
			c.Button_Help = Obiekt("Button_Help", 0, 0, glowne.transform);
			c.Button_Credits = Obiekt("Button_Credits", 0, 0, glowne.transform);
			c.Button_Quit = Obiekt("Button_Quit", 0, 0, glowne.transform);
			c.Button_BACK = Obiekt("Button_BACK", 0, 0, c.World_Select.transform);
			c.Button_Quit_Yes = Obiekt("Button_Quit_Yes", 0, 0, quit.transform);
		});
		Menu_Help help = core.Button_Help.Dodaj<Menu_Help>();
		help.UI_Help = core.Help;
		help.Next = Obiekt("Help_Next", 0, 0, m);
		help.Close = Obiekt("Help_Close", 0, 0, m);
		help.Tween = Panel<TweenScale>("Help_Tween", m, help.Ui_Quit_Close);
		Transform h = core.Help.transform;
		help.HelpScreen = new[] { Ukryty("Help1", h), Ukryty("Help2", h), Ukryty("Help3", h) };
		Menu_Credits credits = core.Button_Credits.Dodaj<Menu_Credits>();
		credits.UI_CREDITS = core.Credits;
		credits.Close = Obiekt("Credits_Close", 0, 0, m);
		credits.Tween = Panel<TweenScale>("Credits_Tween", m, credits.Ui_Quit_Close);
		Menu_quit q = core.Button_Quit.Dodaj<Menu_quit>();
		q.UI_QUIT = quit;
		q.Yes = core.Button_Quit_Yes;
		q.No = Obiekt("Button_Quit_No", 0, 0, quit.transform);
		q.Tween = Panel<TweenRotation>("Quit_Tween", m, q.Ui_Quit_Close);
	}
}
