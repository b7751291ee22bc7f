// The menus, the world map and select, scene buttons and pause.
using UnityEngine;
using Xunit;
using static Gra;
using static Scena;

/// <summary>
/// Each test drives a menu scene: the main menu, help, credits, world map, world select, scene
/// buttons or pause. Scenes are loaded with Wczytaj, which takes a builder callback, or with
/// Poziom, then driven by clicks, key presses and Engine time steps. Map and select tests build
/// their own objects and set PlayerPrefs before the first Engine.Frame, which reads them. Results
/// are read back from objects, labels, the loaded scene name, Time.timeScale and the frame counter.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Loads the menu with Astro_m.Logo already true, so it opens without the logo intro, as it
	/// does after Play.
	/// </summary>
	static void Menu_bez_logo()
	{
		Wczytaj("Menu", Menu);
		Astro_m.Logo = true;
		Engine.Frame();
	}

	/// <summary>
	/// True when Engine.Run advanced no frames, so nothing ran after a quit.
	/// </summary>
	static bool Zamknieto()
	{
		int f = Time.frameCount;
		Engine.Run(0.1f);
		return f == Time.frameCount;
	}

	[Fact]
	public void Logo_fades_after_2s_then_the_menu_opens_and_after_Play_it_is_skipped()
	{
		Wczytaj("Menu", Menu);
		// The logo is still up at 2.5 seconds with no menu yet, and it is gone by 3.1.
		Engine.Run(2.5f);
		Assert.NotNull(Go("Logo"));
		Assert.Null(Go("Menu"));
		Engine.Run(0.6f);
		Assert.Null(Go("Logo"));
		Klik("Button_Play");
		Application.LoadLevel("Menu");
		Engine.Frame();
		Assert.NotNull(Go("Menu"));
		Assert.Null(Go("Logo"));
	}

	[Fact]
	public void Main_menu_Play_Back_panels_and_Quit_Yes()
	{
		Menu_bez_logo();
		Klik("Button_Play");
		Assert.NotNull(Go("World_Select"));
		Assert.Null(Go("Menu_Glowne"));
		// Escape leaves World_Select, and Back does the same from its button.
		Input.SetKey("escape", true);
		Engine.Frame();
		Assert.Null(Go("World_Select"));
		Klik("Button_Play");
		Klik("Button_BACK");
		Assert.NotNull(Go("Menu_Glowne"));
		// Each main button opens its own panel; the Quit panel is then confirmed with Yes.
		foreach (var (b, panel) in new[] { ("Button_Help", "Help"), ("Button_Credits", "Credits"), ("Button_Our_game", "Our_Game"), ("Button_Quit", "Realy_Quit") })
		{
			Klik(b);
			Assert.NotNull(Go(panel));
		}
		Klik("Button_Quit_Yes");
		Assert.True(Zamknieto());
	}

	[Fact]
	public void Help_opens_turns_pages_and_hides_after_the_reverse_tween()
	{
		Menu_bez_logo();
		Klik("Button_Help");
		Assert.NotNull(Go("Help1"));
		Engine.Run(1.1f);
		Assert.Equal(Vector3.one, Go("Help_Tween").transform.localScale);
		// Next moves one page at a time and disappears on the last page.
		Klik("Help_Next");
		Assert.Null(Go("Help1"));
		Assert.NotNull(Go("Help2"));
		Klik("Help_Next");
		Assert.NotNull(Go("Help3"));
		Assert.Null(Go("Help_Next"));
		// The panel still exists at 0.5 seconds after Close and is gone by 1.1. Opening it again
		// starts back at page 1.
		Klik("Help_Close");
		Engine.Run(0.5f);
		Assert.NotNull(Go("Help"));
		Engine.Run(0.6f);
		Assert.Null(Go("Help"));
		Klik("Button_Help");
		Assert.NotNull(Go("Help1"));
		Assert.Null(Go("Help3"));
	}

	[Fact]
	public void Credits_open_and_close()
	{
		Menu_bez_logo();
		Klik("Button_Credits");
		Engine.Run(1.1f);
		Klik("Credits_Close");
		Assert.NotNull(Go("Credits"));
		Engine.Run(1.1f);
		Assert.Null(Go("Credits"));
	}

	[Fact]
	public void Quit_dialog_No_closes_it_Yes_quits()
	{
		Menu_bez_logo();
		Klik("Button_Quit");
		Engine.Run(1.1f);
		// No closes the dialog without quitting, so frames keep advancing; Yes then stops them.
		Klik("Button_Quit_No");
		Engine.Run(1.1f);
		Assert.Null(Go("Realy_Quit"));
		Assert.False(Zamknieto());
		Klik("Button_Quit");
		Klik("Button_Quit_Yes");
		Assert.True(Zamknieto());
	}

	[Fact]
	public void Scene_buttons_load_their_scene_but_not_when_disabled_or_empty_and_Escape_goes_back()
	{
		Wczytaj("Przyciski", () =>
		{
			Obiekt("Do_swiata").Dodaj<LoadLevel_OnClick>(l => l.levelName = "world1");
			Obiekt("Zablokowany").Dodaj<LoadLevel_OnClick>(l => { l.levelName = "world2"; l.Disable = true; });
			Obiekt("Pusty").Dodaj<LoadLevel_OnClick>();
			Obiekt("Wstecz").Dodaj<ButtonBack>(b => b.levelName = "Menu");
		});
		Engine.Frame();
		// A disabled button and one with no level name both leave the current scene loaded.
		Klik("Zablokowany");
		Klik("Pusty");
		Engine.Frame();
		Assert.Equal("Przyciski", Application.loadedLevelName);
		Klik("Do_swiata");
		Assert.Equal("world1", Application.loadedLevelName);
		Application.LoadLevel("Przyciski");
		// Holding escape makes the ButtonBack load its levelName.
		Input.SetKey("escape", true);
		Engine.Run(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds an Unlock_System and a LockLevel. For each of 16 levels it adds a lock object and
	/// three star objects named Lg, level, underscore, star.
	/// </summary>
	static void Mapa()
	{
		Obiekt("System").Dodaj<Unlock_System>();
		Obiekt("Lock").Dodaj<LockLevel>();
		for (int l = 1; l <= 16; l++)
		{
			Obiekt("LockedLevel" + l);
			for (int s = 1; s <= 3; s++) Obiekt("Lg" + l + "_" + s);
		}
	}

	[Fact]
	public void World_map_unlocks_levels_shows_saved_stars_and_checks_15_levels_unpaid()
	{
		Wczytaj("world1", Mapa);
		// Saved before the first frame: levels 2 and 16 flagged open, 3 stars on level 1 and 1
		// star on level 2.
		PlayerPrefs.SetInt("Level1_2", 1);
		PlayerPrefs.SetInt("Level1_16", 1);
		PlayerPrefs.SetInt("Stars1_1", 3);
		PlayerPrefs.SetInt("Stars1_2", 1);
		Engine.Frame();
		// Level 1 opens with no flag and level 2 by its flag. Level 16 stays locked despite its
		// flag, per the 15-level unpaid check.
		Assert.Null(Go("LockedLevel1"));
		Assert.Null(Go("LockedLevel2"));
		Assert.NotNull(Go("LockedLevel3"));
		Assert.NotNull(Go("LockedLevel16"));
		// Star objects are kept up to the saved count, so Lg2_1 stays for one star and Lg2_2 is
		// removed.
		Assert.NotNull(Go("Lg1_3"));
		Assert.NotNull(Go("Lg2_1"));
		Assert.Null(Go("Lg2_2"));
	}

	[Fact]
	public void World_star_total_counts_this_worlds_stars()
	{
		Wczytaj("world2", () => Obiekt("Score").Dodaj<World_score>(w => { w.Max_gwiazek = 45; w.gwiazdki_string = Obiekt("Label").Dodaj<UILabel>(); }));
		// Only Stars2 keys count on world2: 3 plus 2 gives 5, and Stars1_1 is ignored.
		PlayerPrefs.SetInt("Stars1_1", 3);
		PlayerPrefs.SetInt("Stars2_1", 3);
		PlayerPrefs.SetInt("Stars2_7", 2);
		Engine.Frame();
		Assert.Equal("5/45", Get<UILabel>("Label").text);
	}

	/// <summary>
	/// Builds the world select with world 2 and world 3 objects wired in, unlock thresholds of 5
	/// and 12, and a star label per world set by field name through reflection. gwiazdki chooses
	/// counting stars instead of unlocked levels.
	/// </summary>
	static Unlock_World Wybor(bool gwiazdki)
	{
		Unlock_World u = null;
		Wczytaj("Menu", () => u = Obiekt("Unlock").Dodaj<Unlock_World>(w =>
		{
			w.Level_gwiazdki = gwiazdki;
			w.Unlock_world2_lvl = 5;
			w.Unlock_world3_lvl = 12;
			w.Max_gwiazek_world1 = 45;
			foreach (int n in new[] { 2, 3 })
			{
				GameObject swiat = Obiekt("world" + n);
				swiat.Dodaj<LoadLevel_OnClick>(l => { l.levelName = "world" + n; l.Disable = true; });
				Obiekt("world" + n + "_kludka");
				Obiekt("world" + n + "_jasnosc").Dodaj<UISprite>(s => s.color = new Color(0.3f, 0.3f, 0.3f));
				Obiekt("Score" + n);
				Obiekt("unlock_gwiazdki_world" + n).Dodaj<UILabel>();
			}
			w.world2 = Go("world2"); w.world2_kludka = Go("world2_kludka"); w.world2_jasnosc = Go("world2_jasnosc");
			w.world3 = Go("world3"); w.world3_kludka = Go("world3_kludka"); w.world3_jasnosc = Go("world3_jasnosc");
			w.Score2 = Go("Score2"); w.Score3 = Go("Score3");
			w.unlock_gwiazdki_world2_obj = Go("unlock_gwiazdki_world2");
			w.unlock_gwiazdki_world3_obj = Go("unlock_gwiazdki_world3");
			w.unlock_gwiazdki_world2 = Get<UILabel>("unlock_gwiazdki_world2");
			w.unlock_gwiazdki_world3 = Get<UILabel>("unlock_gwiazdki_world3");
			foreach (int n in new[] { 1, 2, 3 }) typeof(Unlock_World).GetField("gwiazdki_world" + n + "_string").SetValue(w, Obiekt("Stars_world" + n).Dodaj<UILabel>());
		}));
		return u;
	}

	[Fact]
	public void World_select_opens_world_2_by_stars_and_world_3_when_its_label_reaches_0()
	{
		// World 1 has 6 stars, and world 2 has 3 plus gwiazdki2 minus 3, which is gwiazdki2. Six
		// meets world 2's threshold of 5. World 3's label shows 12 minus world 2's total, 1 for 11
		// and 0 for 12, and world 3 opens only at 0.
		foreach (int gwiazdki2 in new[] { 11, 12 })
		{
			Unlock_World u = Wybor(true);
			PlayerPrefs.SetInt("Stars1_1", 3);
			PlayerPrefs.SetInt("Stars1_2", 3);
			PlayerPrefs.SetInt("Stars2_1", 3);
			PlayerPrefs.SetInt("Stars2_2", gwiazdki2 - 3);
			Engine.Frame();
			Assert.False(u.world2.GetComponent<LoadLevel_OnClick>().Disable);
			Assert.Null(Go("world2_kludka"));
			Assert.Null(Go("unlock_gwiazdki_world2"));
			Assert.NotNull(Go("Score2"));
			Assert.Equal("6/45", Get<UILabel>("Stars_world1").text);
			Assert.Equal((12 - gwiazdki2).ToString(), u.unlock_gwiazdki_world3.text);
			Assert.Equal(gwiazdki2 < 12, u.world3.GetComponent<LoadLevel_OnClick>().Disable);
			Assert.Equal(gwiazdki2 == 12, Go("Score3") != null);
		}
	}

	[Fact]
	public void World_select_by_levels_counts_unlocked_level_flags()
	{
		Unlock_World u = Wybor(false);
		// Five unlocked world 1 levels meet world 2's threshold of 5 but not world 3's 12.
		for (int l = 1; l <= 5; l++) PlayerPrefs.SetInt("Level1_" + l, 1);
		Engine.Frame();
		Assert.False(u.world2.GetComponent<LoadLevel_OnClick>().Disable);
		Assert.Null(Go("world2_kludka"));
		Assert.NotNull(Go("Score2"));
		Assert.True(u.world3.GetComponent<LoadLevel_OnClick>().Disable);
	}

	[Fact]
	public void Pause_Escape_pauses_Unpause_resumes_Restart_reloads_Menu_goes_to_the_map()
	{
		Poziom(() =>
		{
			// The pause menu starts hidden, with its buttons and closing tween inside it.
			GameObject pm = Ukryty("Pause_Menu");
			Obiekt("Pause").Dodaj<Pause>(p =>
			{
				p.Pause_Menu = pm;
				p.Menu = Obiekt("Pause_Menu_Button", 0, 0, pm.transform);
				p.Unpause = Obiekt("Pause_Unpause", 0, 0, pm.transform);
				p.Restart = Obiekt("Pause_Restart", 0, 0, pm.transform);
				p.Tween = Panel<TweenScale>("Pause_Tween", pm.transform, p.Ui_Quit_Close);
			});
		});
		// Releasing and then pressing escape makes each call a fresh press within one frame.
		void Escape() { Input.SetKey("escape", false); Input.SetKey("escape", true); Engine.Frame(); }
		Escape();
		// Escape stops time, shows the menu and starts the HUD fade.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Go("Pause_Menu"));
		Assert.True(Hud.GetComponent<TweenAlpha>().enabled);
		// Unpause restores time scale 1 and hides the menu after its 1.1-second close.
		Klik("Pause_Unpause");
		Engine.Run(1.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Go("Pause_Menu"));
		Escape();
		GameObject hero = Astro;
		Klik("Pause_Restart");
		Engine.Run(1.1f);
		// Restart reloads the level, so the old hero is destroyed and a new Astro exists.
		Assert.True(hero == null);
		Assert.NotNull(Go("Astro"));
		Escape();
		// Menu loads the world1 map and restores the time scale that pause had set to 0.
		Klik("Pause_Menu_Button");
		Assert.Equal("world1", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}
}
