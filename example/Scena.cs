// The host's part of a level: Unity scenes are not written as files, so level "Level1_1" is built
// here in code, as its scene would set it up in the Inspector.
using System;
using UnityEngine;

public static class Scena
{
	/// <summary>
	/// Creates the object with its tag and layer already set, then sets its parent before its
	/// localPosition. So x and y count from the parent's origin, or are world coordinates when
	/// parent is null, and z is always 0.
	/// </summary>
	public static GameObject Obiekt(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		GameObject g = new GameObject(name) { tag = tag, layer = layer };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Built like Obiekt at the parent's origin and then deactivated, so its behaviours get no
	/// Awake or Start until it is activated. Objects made under it later are inactive in the
	/// hierarchy too.
	/// </summary>
	public static GameObject Ukryty(string name, Transform parent = null)
	{
		GameObject g = Obiekt(name, 0, 0, parent);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Runs the optional setter on the new component before returning it, so fields are filled in
	/// one expression. It returns the component itself, so a further Dodaj in a chain needs
	/// .gameObject first, as the Karnister line does.
	/// </summary>
	public static T Dodaj<T>(this GameObject g, Action<T> ustaw = null) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		ustaw?.Invoke(c);
		return c;
	}

	/// <summary>
	/// The clip carries only a name and no sound data, so the clips in this scene differ only by
	/// name.
	/// </summary>
	public static AudioClip Dzwiek(string name) => new AudioClip { name = name };

	// A basket or HUD icon that pulses: TweenScale from 1.3 to 1, off until played.
	public static GameObject Puls(string name, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject g = Obiekt(name, x, y, parent);
		// The scale tween runs for 0.3 s, and each pulse also gets its own AudioSource.
		g.Dodaj<TweenScale>(t => { t.from = Vector3.one * 1.3f; t.to = Vector3.one; t.duration = 0.3f; t.enabled = false; });
		g.Dodaj<AudioSource>();
		return g;
	}

	// A point around the planet (radius 5) at the hero's height, at an angle in degrees (90 = top).
	public static Vector3 Orbita(float kat) => Quaternion.Euler(0, 0, kat - 90) * new Vector3(0, 5.5f, 0);

	/// <summary>
	/// When run as a scene builder through Engine.scenes, it starts from the empty scene that
	/// Application.Load leaves after clearing the old one.
	/// </summary>
	public static void Level1_1()
	{
		Transform world = Obiekt("World").transform;
		Obiekt("Level");
		// Layer 9 is the "Planet" entry of LayerMask's name table. The collider radius of 5 is the
		// surface that Orbita's 5.5 sits 0.5 above.
		GameObject planet = Obiekt("Planet", 0, 0, world, "Planet", 9);
		planet.Dodaj<CircleCollider2D>(c => c.radius = 5);

		// HUD
		GameObject ui = Obiekt("UI GUI");
		Transform u = ui.transform;
		ui.Dodaj<AudioSource>();
		// The alpha tween starts disabled, with value already at its from of 0.
		ui.Dodaj<TweenAlpha>(t => { t.from = 0; t.to = 1; t.value = 0; t.enabled = false; });
		ui.Dodaj<UI_GUI>(g =>
		{
			g.liczbakrysztalkow = Obiekt("Label_Krysztaly", 0, 0, u).Dodaj<UILabel>();
			g.liczbaowocow = Obiekt("Label_Owoce", 0, 0, u).Dodaj<UILabel>();
			g.serce = Puls("Serce", u);
			g.particle_serce = Ukryty("Particle_serce", u);
			g.karnister = Puls("Karnister_HUD", u);
			g.particle_karnister = Ukryty("Particle_karnister", u);
			g.Zoom = Obiekt("Button_Zoom", 0, 0, u);
			// Podsumowanie is hidden, so the buttons and stars made under it are active themselves
			// yet inactive in the hierarchy until it is shown. Game_Over and its two buttons
			// follow the same pattern.
			g.Podsumowanie = Ukryty("Podsumowanie", u);
			Transform p = g.Podsumowanie.transform;
			g.next = Obiekt("Button_Next", 0, 0, p);
			g.menu = Obiekt("Button_Menu", 0, 0, p);
			g.restart = Obiekt("Button_Restart", 0, 0, p);
			g.OneStar = Obiekt("Star1", 0, 0, p);
			g.TwoStar = Obiekt("Star2", 0, 0, p);
			g.ThreeStar = Obiekt("Star3", 0, 0, p);
			g.Game_Over = Ukryty("Game_Over", u);
			g.menuG = Obiekt("Button_MenuG", 0, 0, g.Game_Over.transform);
			g.restartG = Obiekt("Button_RestartG", 0, 0, g.Game_Over.transform);
			g.CurrentKrysztal = new GameObject[5];
			// The hidden markers are named CurrentKrysztal1 to CurrentKrysztal5, since the name
			// adds 1 to the zero-based index.
			for (int i = 0; i < 5; i++) g.CurrentKrysztal[i] = Ukryty("CurrentKrysztal" + (i + 1), u);
			g.Serce_Sound = Dzwiek("Serce");
			g.Fuel_Sound = Dzwiek("Fuel");
			g.Gwiazdka = Dzwiek("Gwiazdka");
		});
		Obiekt("HealthBar").Dodaj<UISlider>(s => s.value = 1);
		// Both baskets are roots at world points (-12, 8) and (-9, 8), the same points as K_k and
		// K_g below.
		Puls("Koszyk_K", null, -12, 8).Dodaj<Sound_koszyk>(s => s.Sound = Dzwiek("Koszyk_K"));
		Puls("Koszyk_O", null, -9, 8).Dodaj<Sound_koszyk>(s => s.Sound = Dzwiek("Koszyk_O"));
		Obiekt("K_k", -12, 8);
		Obiekt("K_g", -9, 8);

		GameObject cam = Obiekt("Camera_swiat_1");
		cam.transform.position = new Vector3(0, 0, -10);
		// An orthographic size of 10 makes the view 20 world units tall. It is centered on x = 0,
		// y = 0, with the camera 10 units back on z.
		Camera camera = cam.Dodaj<Camera>(c => { c.orthographic = true; c.orthographicSize = 10; });
		cam.Dodaj<ObjectCameraFit>(f => { f.cameraToMove = camera; f.margines = 2; });
		// Layer 2 is "Ignore Raycast" in LayerMask's name table. The collider is 40 by 30 units.
		Obiekt("Zoom", 0, 0, null, "Untagged", 2).Dodaj<Collider>(c => c.size = new Vector3(40, 30, 1));
		Obiekt("Dziura").Dodaj<Poczatek_dziura>(d => { d.Scale = new Vector3(30, 30, 1); d.Time_Scale = 2; d.DelayScale = 1; });
		Obiekt("Button_Lewo");
		Obiekt("Button_Prawo");
		Obiekt("Button_Jetpack");

		// The hero
		GameObject astro = Obiekt("Astro", 0, 5.5f, world, "Astro");
		Transform a = astro.transform;
		astro.Dodaj<Rigidbody2D>();
		astro.Dodaj<BoxCollider2D>();
		astro.Dodaj<AudioSource>();
		astro.Dodaj<SpriteRenderer>();
		astro.Dodaj<Animator>();
		astro.Dodaj<Astro_m>();
		// Latarka, Gasienice and Odrzutnik start hidden while Skafander is active; all four are
		// children of Astro.
		astro.Dodaj<Jetpack>(j => { j.Latarka = Ukryty("Latarka", a); j.Gasienice = Ukryty("Gasienice", a); j.Odrzutnik = Ukryty("Odrzutnik", a); j.Skafander = Obiekt("Skafander", 0, 0, a); });
		astro.Dodaj<Rotate>(r => { r.Keyboard = true; r.MaxSpeed = 90; r.Przyspieszenie = 90; });
		// The stub's AnimationCurve joins the two keys linearly. At 10 it gives 15 + (5 - 15) * 10
		// / 20 = 10, and from 20 on it stays 5.
		astro.Dodaj<speed>(s => s.gravity = new AnimationCurve(new Keyframe(0, 15), new Keyframe(20, 5)));
		astro.Dodaj<Planet_Ray_Distance>(p => { p.Planet = new[] { planet }; p.Astro = a; p.World = world; });
		astro.Dodaj<Planet_Gravity>(g => g.StrengthOfAttraction = 300);
		// Krew and Death are hidden scene roots, not children of Astro.
		astro.Dodaj<PlayerHealth>(h => { h.Krew = Ukryty("Krew"); h.Death = Ukryty("Death"); h.DamageAudio = new[] { Dzwiek("Au") }; h.GameOver_Sound = Dzwiek("GameOver"); });
		astro.Dodaj<Unlock_Level>(l => { l.zebraniekrysztalka = Dzwiek("Krysztal"); l.zebranieowoca = Dzwiek("Owoc"); l.otwieranie_rakiety = Dzwiek("Otwieranie"); l.wjechanie_w_rakiete = Dzwiek("Wjazd"); l.Podsumowanie_Sound = Dzwiek("Podsumowanie"); });

		// What lies around the planet, in the order holding "d" sweeps the hero through it
		Przedmiot("Krysztal", 110, ui);
		Przedmiot("Krysztal", 130, ui);
		Przedmiot("Owoc", 150, ui);
		// Orbita turns the point (0, 5.5) about z by kat - 90 degrees, and it turns
		// counterclockwise as the angle grows. Orbita(90) is (0, 5.5) and Orbita(180) is (-5.5,
		// 0), so the points at 175, 200 and 240 run down the planet's left side from just above
		// its center.
		Vector3 k = Orbita(175), b = Orbita(200), r = Orbita(240);
		// Dodaj returns the BoxCollider2D, so .gameObject steps back to the object before the
		// second Dodaj. The "Fuel" tag is set at creation.
		Obiekt("Karnister", k.x, k.y, null, "Fuel").Dodaj<BoxCollider2D>(c => c.isTrigger = true).gameObject.Dodaj<Karnister>();
		Obiekt("Akumulator", b.x, b.y).Dodaj<BoxCollider2D>(c => c.isTrigger = true).gameObject.Dodaj<Akumulatorek>();
		GameObject rakieta = Obiekt("Rakieta", r.x, r.y);
		rakieta.Dodaj<Animator>();
		// The rocket's trigger is set to 2 by 2, while the pickups keep the collider's default
		// size.
		rakieta.Dodaj<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 2); });
	}

	// A crystal or fruit floating up and down, collected on touch.
	static void Przedmiot(string tag, float kat, GameObject ui)
	{
		Vector3 p = Orbita(kat);
		// The tag doubles as the name, so each pickup is both named and tagged Krysztal or Owoc.
		GameObject g = Obiekt(tag, p.x, p.y, null, tag);
		g.Dodaj<BoxCollider2D>(c => c.isTrigger = true);
		g.Dodaj<TrailRenderer>(t => t.enabled = false);
		// The trail and ziuum start disabled, and Blysk is a hidden child of the pickup.
		g.Dodaj<ziuum>(z => { z.enabled = false; z.Blysk = Ukryty("Blysk", g.transform); });
		// The target Position is the pickup's own world point raised by 0.2, looped with
		// Time_Transform 1. Finish is set to the UI object.
		g.Dodaj<UI_Dotween_position>(d => { d.Use_Transform = true; d.Loop_Transform = true; d.Position = p + new Vector3(0, 0.2f, 0); d.Time_Transform = 1; d.Finish = ui; });
	}
}
