// The level of the example, played with the keys, taps and tilt a user gives.
using UnityEngine;
using Xunit;
using static Gra;
using static Scena;

/// <summary>
/// Each test starts the level through Poziom, whose optional callback edits the scene first, or
/// loads it under another level name through Wczytaj. It then advances game time with Engine.Run or
/// Engine.Frame and reads objects, components, PlayerPrefs and the loaded scene name. Keys are held
/// through Trzymaj_klawisz, on-screen buttons through Trzymaj and Klik, and tilt is set through
/// Input.acceleration. Each check follows a set amount of held input or elapsed time, so the order
/// of presses, waits and asserts is part of what every test measures.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Presses the key, lets s seconds of game time pass with it held, and only then releases it.
	/// </summary>
	static void Trzymaj_klawisz(string key, float s)
	{
		Input.SetKey(key, true);
		Engine.Run(s);
		Input.SetKey(key, false);
	}

	/// <summary>
	/// Angle in degrees of the hero's position around the world origin, from Atan2(y, x). A point
	/// straight above the origin gives 90 and one to its left gives 180, so a value past 150 means
	/// the hero was carried far round.
	/// </summary>
	static float Kat(Transform t) => Mathf.Atan2(t.position.y, t.position.x) * Mathf.Rad2Deg;

	[Fact]
	public void Intro_hole_follows_the_hero_zooms_hides_and_the_HUD_fades_in()
	{
		Poziom();
		// At half a second the hole still sits on the hero and the HUD fade has not begun. By two
		// seconds the fade is on and the hole has grown past scale 10, and the hole is destroyed
		// before 3.1 seconds.
		Engine.Run(0.5f);
		Assert.Equal(Astro.transform.position, Go("Dziura").transform.position);
		Assert.False(Hud.GetComponent<TweenAlpha>().enabled);
		Engine.Run(1.5f);
		Assert.True(Hud.GetComponent<TweenAlpha>().enabled);
		Assert.True(Go("Dziura").transform.localScale.x > 10);
		Engine.Run(1.1f);
		Assert.Null(Go("Dziura"));
	}

	[Fact]
	public void Crystals_and_fruit_count_fly_to_their_baskets_pulse_and_sound()
	{
		Poziom();
		// Holding d for 1.2 seconds reaches both crystals and the fruit. The extra 0.3 seconds
		// lets the pickups reach their baskets before counts and sounds are read.
		Trzymaj_klawisz("d", 1.2f);
		Engine.Run(0.3f);
		Assert.Equal("2/2", Hud.liczbakrysztalkow.text);
		Assert.Equal("1/1", Hud.liczbaowocow.text);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Krysztal"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Owoc"));
		Assert.Equal(2, Get<AudioSource>("Koszyk_K").played.Count);
		Assert.Single(Get<AudioSource>("Koszyk_O").played);
		// There is one marker per crystal collected: the second exists and a third does not.
		Assert.NotNull(Go("CurrentKrysztal2"));
		Assert.Null(Go("CurrentKrysztal3"));
		Assert.True(Gra_(Hud.GetComponent<AudioSource>(), "Gwiazdka"));
	}

	[Fact]
	public void Fuel_can_pulses_the_HUD_plays_its_sound_and_is_gone()
	{
		Poziom();
		// At 1.45 seconds of d the hero reaches the fuel can, later than the crystals and fruit.
		Trzymaj_klawisz("d", 1.45f);
		Assert.Null(Go("Karnister"));
		Assert.NotNull(Go("Particle_karnister"));
		Assert.True(Gra_(Hud.GetComponent<AudioSource>(), "Fuel"));
	}

	[Fact]
	public void Battery_opens_the_rocket_and_entering_it_ends_the_level_with_stars()
	{
		Poziom();
		// The battery comes at 1.75 seconds and opens the rocket. The summary must not exist until
		// the hero then drives into the rocket.
		Trzymaj_klawisz("d", 1.75f);
		Assert.True(Get<Animator>("Rakieta").GetBool("Otwarcie_rakiety"));
		Assert.Null(Go("Podsumowanie"));
		Trzymaj_klawisz("d", 0.5f);
		Assert.NotNull(Go("Podsumowanie"));
		Assert.NotNull(Go("Star3"));
		Assert.True(Astro.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(Astro.GetComponent<Rotate>().enabled);
		// Finishing sets the next level's flag Level1_2 and stores the star count under Stars1_1.
		Assert.Equal(1, PlayerPrefs.GetInt("Level1_2"));
		Assert.Equal(3, PlayerPrefs.GetInt("Stars1_1"));
	}

	[Fact]
	public void Rocket_without_the_battery_only_plays_its_sound()
	{
		// Putting the rocket on the hero's spot makes them touch on the first frame, before any
		// battery is taken.
		Poziom(() => Go("Rakieta").transform.position = new Vector3(0, 5.5f, 0));
		Engine.Frame();
		Assert.True(Gra_(Astro.GetComponent<AudioSource>(), "Wjazd"));
		Assert.Null(Go("Podsumowanie"));
		Assert.False(Astro.GetComponent<Rigidbody2D>().isKinematic);
	}

	[Fact]
	public void Stars_follow_the_quarter_thresholds_of_the_level_score()
	{
		// 2 crystals and a fruit: 250 points, stars at 62.5, 125 and 187.5.
		int[] gwiazdki = new int[4];
		// Each tuple is crystals, fruit and expected stars. Two crystals alone earn three stars
		// while one crystal with the fruit stops at two, so a crystal must be worth more than the
		// fruit.
		foreach (var (k, o, n) in new[] { (0, 0, 0), (1, 0, 1), (1, 1, 2), (2, 0, 3) })
		{
			Poziom();
			// Calling Krysztal, Owoc and Score directly skips driving to the pickups.
			for (int i = 0; i < k; i++) Hud.Krysztal();
			for (int i = 0; i < o; i++) Hud.Owoc();
			Hud.Score();
			Assert.Equal(n, PlayerPrefs.GetInt("Stars1_1"));
			// Star objects exist only up to the earned count.
			Assert.Equal(n >= 1, Go("Star1") != null);
			Assert.Equal(n >= 2, Go("Star2") != null);
			Assert.Equal(n == 3, Go("Star3") != null);
		}
	}

	[Fact]
	public void Unlocks_stop_after_Level1_15_while_unpaid_and_after_a_worlds_last_level()
	{
		// Each pair is the finished level and the flag its Score would set. Only Level3_7 sets its
		// next flag; Level1_15 and Level2_48 leave theirs at 0.
		foreach (var (level, key) in new[] { ("Level1_15", "Level1_16"), ("Level2_48", "Level2_49"), ("Level3_7", "Level3_8") })
		{
			Wczytaj(level, Level1_1);
			Engine.Frame();
			Hud.Score();
			Assert.Equal(level == "Level3_7" ? 1 : 0, PlayerPrefs.GetInt(key));
		}
	}

	/// <summary>
	/// Loads the level under the given name, scores it so the end buttons appear, clicks one and
	/// returns the scene loaded afterwards.
	/// </summary>
	static string Po_kliknieciu(string level, string button)
	{
		Wczytaj(level, Level1_1);
		Engine.Frame();
		Hud.Score();
		Klik(button);
		return Application.loadedLevelName;
	}

	[Fact]
	public void End_of_level_buttons_Next_Restart_Menu_and_Zoom()
	{
		Assert.Equal("Level1_2", Po_kliknieciu("Level1_1", "Button_Next"));
		// Next on Level1_15 goes to the tryfull scene instead of Level1_16, and on Level2_15 to
		// the World2 map.
		Assert.Equal("tryfull", Po_kliknieciu("Level1_15", "Button_Next"));
		Assert.Equal("World2", Po_kliknieciu("Level2_15", "Button_Next"));
		Assert.Equal("world1", Po_kliknieciu("Level1_1", "Button_Menu"));
		Assert.Equal("Level1_1", Po_kliknieciu("Level1_1", "Button_Restart"));
		// Zoom acts while held: pressed, the camera fit centres on the Zoom object; released, it
		// returns to the planet.
		Engine.Frame();
		Trzymaj("Button_Zoom", true);
		Engine.Frame();
		Assert.Equal(Go("Zoom").transform, Get<ObjectCameraFit>("Camera_swiat_1").camera_center);
		Trzymaj("Button_Zoom", false);
		Engine.Frame();
		Assert.Equal(Go("Planet").transform, Get<ObjectCameraFit>("Camera_swiat_1").camera_center);
	}

	[Fact]
	public void Enemy_contact_TakeDmg_cooldown_End_trigger_death_and_game_over()
	{
		Poziom();
		// An enemy placed right beside the hero touches him at once, costing 10 health, leaving
		// blood and knocking him upward.
		Obiekt("Wrog", 0.9f, 5.5f, null, "Enemy").Dodaj<BoxCollider2D>();
		Engine.Run(0.05f);
		Assert.Equal(90, Zdrowie.health);
		Assert.NotNull(Go("Krew"));
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.y > 0);
		// This hit falls inside the cooldown after the enemy contact and changes nothing. After
		// 2.1 more seconds the same call takes 90 to 70, and the bar shows 70 of 100 as 0.7.
		Zdrowie.TakeDmg(20);
		Assert.Equal(90, Zdrowie.health);
		Engine.Run(2.1f);
		Zdrowie.TakeDmg(20);
		Assert.Equal(70, Zdrowie.health);
		Assert.Equal(0.7f, Get<UISlider>("HealthBar").value, 3);
		// An End trigger parented to the hero overlaps him at once; two frames give the trigger
		// time to fire.
		Obiekt("Koniec", 0, 0, Astro.transform, "End").Dodaj<BoxCollider2D>(c => c.isTrigger = true);
		Engine.Frame();
		Engine.Frame();
		Assert.NotNull(Go("Death"));
		Assert.False(Astro.GetComponent<SpriteRenderer>().enabled);
		Assert.False(Astro.GetComponent<Jetpack>().enabled);
		Assert.True(Gra_(Astro.GetComponent<AudioSource>(), "GameOver"));
		Assert.Null(Go("Game_Over"));
		// The Game_Over panel appears only about two seconds after death, and its restart brings
		// health back to 100.
		Engine.Run(2);
		Assert.NotNull(Go("Game_Over"));
		Klik("Button_RestartG");
		Engine.Frame();
		Assert.Equal(100, Zdrowie.health);
	}

	[Fact]
	public void Damage_at_zero_health_ends_the_game_instead()
	{
		Poziom();
		// With health already at 0, further damage sets gameover and the bar stays at 0.
		Zdrowie.health = 0;
		Zdrowie.TakeDmg(10);
		Engine.Frame();
		Assert.True(Zdrowie.gameover);
		Assert.Equal(0, Get<UISlider>("HealthBar").value);
	}

	[Fact]
	public void Keys_spin_the_planet_with_the_hero_speed_ramps_and_is_capped()
	{
		Poziom();
		// Speed ramps while the key is held, reaching 40 to 50 after half a second and held at 90
		// by 1.5 seconds. The planet turns and carries the hero with it.
		Trzymaj_klawisz("d", 0.5f);
		Rotate r = Astro.GetComponent<Rotate>();
		Assert.InRange(r.Vobecne, 40, 50);
		Trzymaj_klawisz("d", 1);
		Assert.Equal(90, r.Vobecne);
		Assert.True(Go("Planet").transform.eulerAngles.z > 60);
		Assert.True(Kat(Astro.transform) > 150);
		// Three seconds of a swing the speed through zero to -90. Two seconds with no key then
		// bring it back to exactly 0.
		Trzymaj_klawisz("a", 3);
		Assert.Equal(-90, r.Vobecne);
		Engine.Run(2);
		Assert.Equal(0, r.Vobecne);
	}

	[Fact]
	public void Touch_buttons_and_tilt_spin_the_planet_and_without_rotate_the_hero_is_pushed()
	{
		// In touch mode with the keyboard off, the right button gives a negative speed.
		Poziom(() => { Rotate t = Go("Astro").GetComponent<Rotate>(); t.TouchControl = true; t.Keyboard = false; });
		Rotate r = Astro.GetComponent<Rotate>();
		Trzymaj("Button_Prawo", true);
		Engine.Run(0.5f);
		Assert.True(r.Vobecne < -40);
		Trzymaj("Button_Prawo", false);
		Poziom(() => Go("Astro").GetComponent<Rotate>().Accelerometr = true);
		// A tilt of 0.5 on x is expected to give a speed of exactly 15 after 0.2 seconds.
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Run(0.2f);
		Assert.Equal(15, Astro.GetComponent<Rotate>().Vobecne, 3);
		// With rotate off the planet stays still and input pushes the hero's body instead. Here a
		// pushes it toward +x and flips its x scale to -2.
		Poziom(() => Go("Astro").GetComponent<Rotate>().rotate = false);
		Trzymaj_klawisz("a", 0.2f);
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.x > 0);
		Assert.Equal(-2, Astro.transform.localScale.x);
		Assert.Equal(0, Go("Planet").transform.eulerAngles.z);
		// With rotate off, tilt also pushes the body, here toward -x for a negative tilt.
		Poziom(() => { Rotate t = Go("Astro").GetComponent<Rotate>(); t.rotate = false; t.Accelerometr = true; });
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Run(0.2f);
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.x < 0);
	}

	[Fact]
	public void Jetpack_w_thrusts_shows_the_flame_and_the_speed_is_capped()
	{
		Poziom();
		// Holding w keeps the flame object present and lifts the hero above 12, with speed kept
		// under the 17.1 tolerance.
		Input.SetKey("w", true);
		Engine.Run(1);
		Jetpack j = Astro.GetComponent<Jetpack>();
		Assert.True(j.isFlying);
		Assert.NotNull(Go("Odrzutnik"));
		Assert.True(Astro.transform.position.y > 12);
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.magnitude <= 17.1f);
		Input.SetKey("w", false);
		Engine.Run(0.2f);
		Assert.False(j.isFlying);
		Assert.Null(Go("Odrzutnik"));
		// After release, speed may not exceed the gravity curve sampled at the hero's current
		// planet distance.
		float g = Astro.GetComponent<speed>().gravity.Evaluate(Astro.GetComponent<Planet_Ray_Distance>().distance);
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.magnitude <= g + 0.01f);
	}

	[Fact]
	public void Jetpack_touch_button_thrusts_and_tracks_mode_stops_it()
	{
		Poziom();
		Trzymaj("Button_Jetpack", true);
		Engine.Run(0.2f);
		Assert.True(Astro.GetComponent<Jetpack>().isFlying);
		// Tracks mode stops the held jetpack within 0.2 seconds, and turning it off lets the
		// still-held button thrust again.
		Astro.GetComponent<Jetpack>().GasieniceOn();
		Engine.Run(0.2f);
		Assert.False(Astro.GetComponent<Jetpack>().isFlying);
		Astro.GetComponent<Jetpack>().GasieniceOff();
		Engine.Run(0.1f);
		Assert.True(Astro.GetComponent<Jetpack>().isFlying);
	}

	[Fact]
	public void Gravity_pulls_the_hero_to_the_planet_that_captures_and_releases_him()
	{
		// Starting at height 12 the hero has no planet. Gravity pulls him down, and within 2.5
		// seconds the planet captures and parents him.
		Poziom(() => Go("Astro").transform.position = new Vector3(0, 12, 0));
		Planet_Ray_Distance p = Astro.GetComponent<Planet_Ray_Distance>();
		Assert.Null(p.parent_planet);
		Engine.Run(0.5f);
		Assert.True(Astro.GetComponent<Rigidbody2D>().velocity.y < 0);
		Engine.Run(2);
		Assert.Equal(Go("Planet"), p.parent_planet);
		Assert.Equal(Go("Planet").transform, Astro.transform.parent);
		// One second of jetpack frees him, parents him to World and sets the camera centre back to
		// him.
		Trzymaj_klawisz("w", 1);
		Assert.Null(p.parent_planet);
		Assert.Equal(Go("World").transform, Astro.transform.parent);
		Assert.Equal(Astro, p.camera_center);

		// A second planet, found after the first, pulls the hero it captured down onto itself.
		Poziom(() =>
		{
			// Planeta2 sits at (26, 6) with radius 3 and is listed after the first planet.
			// Starting from (26, 12), the hero should end 3 to 3.6 from its centre.
			GameObject druga = Obiekt("Planeta2", 26, 6, Go("World").transform, "Planet", 9);
			druga.Dodaj<CircleCollider2D>(c => c.radius = 3);
			Go("Astro").GetComponent<Planet_Ray_Distance>().Planet = new[] { Go("Planet"), druga };
			Go("Astro").transform.position = new Vector3(26, 12, 0);
		});
		Engine.Run(4);
		Assert.Equal(Go("Planeta2"), Astro.GetComponent<Planet_Ray_Distance>().parent_planet);
		Assert.InRange(Vector3.Distance(Astro.transform.position, Go("Planeta2").transform.position), 3, 3.6f);
	}

	[Fact]
	public void Camera_fits_the_planet_and_zoom_UIAnchorK_pins_a_corner_and_the_background_scrolls()
	{
		Poziom(() =>
		{
			// Kosz is anchored to the world camera with an offset of -0.1 on both axes. The
			// background holds two textures for the scroller.
			Obiekt("Kosz").Dodaj<UIAnchorK>(a => { a.uiCamera = Go("Camera_swiat_1").GetComponent<Camera>(); a.relativeOffset = new Vector2(-0.1f, -0.1f); });
			GameObject tlo = Obiekt("Tlo", 0.5f, 0);
			tlo.Dodaj<Scroll_background_menu>(s => { s.texture = Obiekt("Tekstura", 0, 3, tlo.transform); s.texture1 = Obiekt("Tekstura1", 0, 4, tlo.transform); });
		});
		Engine.Run(4);
		Camera cam = Get<Camera>("Camera_swiat_1");
		// After four seconds the camera centres on the planet with an orthographic size of 6 to
		// 6.6.
		Assert.InRange(cam.transform.position.x, -0.1f, 0.1f);
		Assert.InRange(cam.orthographicSize, 6, 6.6f);
		Vector3 rog = cam.WorldToScreenPoint(Go("Kosz").transform.position);
		// 1728 and 972 are nine tenths of 1920 and 1080.
		Assert.Equal(1728, rog.x, 1);
		Assert.Equal(972, rog.y, 1);
		// The two textures shift by different amounts along x, 350 and 175, while their y stays
		// put.
		Assert.Equal(new Vector3(350, 3, 0), Go("Tekstura").transform.localPosition);
		Assert.Equal(new Vector3(175, 4, 0), Go("Tekstura1").transform.localPosition);
		// Holding Zoom widens the view to a size of 16 to 16.6.
		Trzymaj("Button_Zoom", true);
		Engine.Run(4);
		Assert.InRange(cam.orthographicSize, 16, 16.6f);
	}

	[Fact]
	public void Teleport_freezes_moves_hero_and_camera_after_1s_in_tracks_mode_with_the_hole_and_no_bounce()
	{
		// The second time the hero has no tracks object and the partner no particle.
		foreach (bool bez in new[] { false, true })
		{
			Teleport a = null, b = null;
			Poziom(() =>
			{
				if (bez) Go("Astro").GetComponent<Jetpack>().Gasienice = null;
				// Builds two pads, A at the hero's spot and B at x 20, each running at a time
				// scale of 0.3.
				foreach (var (n, x) in new[] { ("TeleportA", 0f), ("TeleportB", 20f) })
				{
					GameObject t = Obiekt(n, x, 5.5f);
					t.Dodaj<BoxCollider2D>(c => c.isTrigger = true);
					t.Dodaj<AudioSource>();
					// On the second pass B gets no particle object.
					Teleport tp = t.Dodaj<Teleport>(p => { p.particle = bez && x > 0 ? null : Ukryty(n + "_particle", t.transform); p.teleport_sound = Dzwiek("Teleport"); p.Time_Scale = 0.3f; });
					if (a == null) a = tp; else b = tp;
				}
				// Each pad points at the other, so b must not send the hero straight back to a.
				a.teleport = b.gameObject; b.teleport = a.gameObject;
				a.latarka = a.oczko = true;
			});
			// A overlaps the hero, so when the level starts he is already frozen and b is marked
			// teleported.
			Assert.True(Astro.GetComponent<Rigidbody2D>().isKinematic);
			Assert.True(b.teleported);
			Assert.NotNull(Go("TeleportA_particle"));
			Assert.Equal(a.transform.position, Go("Dziura").transform.position);
			// The hole starts at A and is at B after half a second. By about one second the hero
			// and camera are at B, and the hole is gone.
			Engine.Run(0.5f);
			Assert.Equal(b.transform.position, Go("Dziura").transform.position);
			Engine.Run(0.52f);
			Assert.True(Vector3.Distance(b.transform.position, Astro.transform.position) < 0.1f);
			Assert.True(Go("Camera_swiat_1").transform.position.x > 15);
			Assert.Null(Go("Dziura"));
			Assert.False(Astro.GetComponent<Rigidbody2D>().isKinematic);
			Assert.NotNull(Go("Latarka"));
			// The hero arrives in tracks mode with planet rotation off, and Latarka is shown
			// because the entry pad asked for it.
			Assert.False(Astro.GetComponent<Rotate>().rotate);
			// b's teleported flag clears after 1.1 more seconds, while the hero stays past x 15.
			Engine.Run(1.1f);
			Assert.False(b.teleported);
			Assert.True(Astro.transform.position.x > 15);
		}
	}
}
