// Hazards, enemies, decor and the remaining pieces, in the example's level.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrinoDex.VLS2D;
using UnityEngine;
using Xunit;
using static Gra;
using static Scena;

public class HazardTests
{
	/// <summary>
	/// Builds a laser rotated kat degrees about z, with its LineRenderer starting disabled. Every
	/// helper object is named from name, so "Laser" gives "Laser_spawanie" and so on, which the
	/// tests look up by name. DrugiLaser sits 10 units to the laser's right.
	/// </summary>
	static Laser Laser_(string name, float x, float y, float kat, bool brama = false)
	{
		GameObject g = Obiekt(name, x, y);
		g.transform.rotation = Quaternion.Euler(0, 0, kat);
		g.Dodaj<LineRenderer>(l => l.enabled = false);
		return g.Dodaj<Laser>(l =>
		{
			l.spawanie = Ukryty(name + "_spawanie");
			l.Wylot_laser = Ukryty(name + "_wylot");
			l.Brama = brama;
			l.DrugiLaser = Obiekt(name + "_drugi", x + 10, y);
			l.Wylot_brama = Ukryty(name + "_wylot_brama");
		});
	}

	[Fact]
	public void Laser_fires_on_its_cycle_the_gate_holds_its_beam_and_the_switch_turns_the_laser_off()
	{
		Laser l = null, b = null;
		Poziom(() =>
		{
			// The gate at (-5, 9) with angle 0 gets DrugiLaser at (5, 9), the point that its beam
			// end and Wylot_brama are checked against below.
			l = Laser_("Laser", 5, 5.5f, 180);
			b = Laser_("Brama", -5, 9, 0, true);
			Obiekt("Przycisk", 30, 30).Dodaj<Przycisk>(p => p.Off = l.gameObject).gameObject.Dodaj<BoxCollider2D>(c => c.isTrigger = true);
		});
		// Run 0.9 then 0.15 brackets the first shot between 0.9 s and 1.05 s after the level
		// starts. The further 0.2 s checks that it has stopped by 1.25 s and its spawanie object
		// is gone.
		Engine.Run(0.9f);
		Assert.False(l.fire);
		Engine.Run(0.15f);
		Assert.True(l.fire);
		// 80 is one shot of 20 from the 100 health the level starts with.
		Assert.Equal(80, Zdrowie.health);
		Assert.True(l.GetComponent<LineRenderer>().enabled);
		Assert.Equal(0.5f, Go("Laser_spawanie").transform.position.x, 2);
		Assert.Equal(new Vector3(5, 9, 0), b.GetComponent<LineRenderer>().GetPosition(1));
		Assert.Equal(new Vector3(5, 9, 0), Go("Brama_wylot_brama").transform.position);
		Engine.Run(0.2f);
		Assert.False(l.fire);
		Assert.Null(Go("Laser_spawanie"));
		// Przycisk was placed at (30, 30), away from everything. Moving its trigger box onto the
		// hero makes them overlap, after which the laser must stay off for 1.5 s, longer than the
		// time to its first shot.
		Go("Przycisk").transform.position = Astro.transform.position;
		Engine.Run(1.5f);
		Assert.False(l.fire);
		Assert.False(l.GetComponent<LineRenderer>().enabled);
	}

	[Fact]
	public void Laser_with_instantKill_ends_the_game()
	{
		// 1.1 s is past the 1.05 s by which the first shot had fired in the test above.
		Poziom(() => Laser_("Laser", 5, 5.5f, 180).instantKill = true);
		Engine.Run(1.1f);
		Assert.True(Zdrowie.gameover);
	}

	/// <summary>
	/// A mine on layer 12 at height 5.5 with a default circle collider. ustaw runs last, so it can
	/// override the damage of 30 set just before it.
	/// </summary>
	static mine Mina(string name, float x, System.Action<mine> ustaw)
	{
		GameObject g = Obiekt(name, x, 5.5f, null, "Untagged", 12);
		g.Dodaj<Rigidbody2D>();
		g.Dodaj<CircleCollider2D>();
		g.Dodaj<Animator>();
		g.Dodaj<AudioSource>();
		return g.Dodaj<mine>(m =>
		{
			m.Mina = Obiekt(name + "_mina", 0, 0, g.transform);
			m.Explosion = Ukryty(name + "_wybuch", g.transform);
			m.Explosion_Sound = Dzwiek("Wybuch");
			m.uszkodzenia = 30;
			ustaw(m);
		});
	}

	[Fact]
	public void Mine_explodes_on_contact_damages_the_hero_and_is_gone_3s_later()
	{
		// The contact is dealt with inside Poziom, since the checks below come before any
		// Engine.Run. 60 is 100 less uszkodzenia 30 and TakeDamage's further 10.
		Poziom(() => Mina("Mina", 0.9f, m => m.Aktywacja = true));
		Assert.Equal(60, Zdrowie.health);
		Assert.Null(Go("Mina_mina"));
		Assert.NotNull(Go("Mina_wybuch"));
		Assert.True(Gra_(Get<AudioSource>("Mina"), "Wybuch"));
		// Together with the next run, this puts the mine's removal between 2.9 s and 3.1 s after
		// the blast.
		Engine.Run(2.9f);
		Assert.NotNull(Go("Mina"));
		Engine.Run(0.2f);
		Assert.Null(Go("Mina"));
	}

	[Fact]
	public void Mine_needs_Aktywacja_waits_Czas_unfolds_scales_area_damage_by_distance_and_homes()
	{
		Poziom(() => Mina("A", 0.9f, m => { }));
		Assert.Equal(100, Zdrowie.health);
		// C is armed with a delay of czas = 1, so nothing happens at once.
		Poziom(() => Mina("C", 0.9f, m => { m.Aktywacja = m.Czas = true; m.czas = 1; }));
		Assert.Equal(100, Zdrowie.health);
		// Touched a second time during the delay: it still goes off once.
		Astro.transform.position = new Vector3(-2, 5.5f, 0);
		Engine.Run(0.1f);
		// Placed back against the mine, 0.9 to its left. After 1.2 s the health shows a single
		// loss of 40, from 100 to 60.
		Astro.transform.position = Go("C").transform.position - new Vector3(0.9f, 0, 0);
		Engine.Run(1.2f);
		Assert.Equal(60, Zdrowie.health);
		// R unfolds rather than going off at once, so its mina child stays. explosion() is then
		// called directly, and the health is expected at 60 as after C's blast.
		Poziom(() => Mina("R", 0.9f, m => m.Aktywacja = m.Rozkladanie = true));
		Assert.True(Get<Animator>("R").GetBool("rozkladanie"));
		Assert.NotNull(Go("R_mina"));
		Get<mine>("R").explosion();
		Assert.Equal(60, Zdrowie.health);
		// Unarmed it stays quiet; armed, at 3.5 of range 8: 56% of 50 is 28, then TakeDamage's own 10.
		foreach (bool a in new[] { false, true })
		{
			Poziom(() => Mina("Z", 3.5f, m => { m.Aktywacja = a; m.Zasieg = true; m.zasieg = 8; m.uszkodzenia = 50; }));
			Engine.Run(0.3f);
			Assert.Equal(a ? 62 : 100, Zdrowie.health);
		}
		// N has naprowadzanie but no Aktywacja. From x 8 with Zasieg_nap 20, its velocity must
		// exceed 9 toward negative x within half a second, and the Lot clip must have started
		// exactly once.
		Poziom(() => Mina("N", 8, m => { m.naprowadzanie = true; m.Zasieg_nap = 20; m.Lot_Sound = Dzwiek("Lot"); }));
		Engine.Run(0.5f);
		Assert.True(Get<Rigidbody2D>("N").velocity.x < -9);
		Assert.Single(Get<AudioSource>("N").played, c => c.name == "Lot");
	}

	[Fact]
	public void Saw_damages_on_contact_and_plays_its_sound_once_a_touch()
	{
		Poziom(() =>
		{
			// Pila at (0.9, 5.5) touches the hero from the start. Pila2 at (-5.5, 0) is out of
			// reach until the hero is moved onto it.
			foreach (var (n, x, y) in new[] { ("Pila", 0.9f, 5.5f), ("Pila2", -5.5f, 0f) })
			{
				GameObject g = Obiekt(n, x, y);
				g.Dodaj<BoxCollider2D>();
				g.Dodaj<AudioSource>(a => a.loop = true);
				g.Dodaj<Pila_dmg>(p => { p.uszkodzenia = 25; p.PilaSound = Dzwiek("Pila"); });
			}
		});
		// 75 is 100 less the 25 of one touch, already dealt inside Poziom. loop, set true when the
		// AudioSource was added, must be off afterwards.
		Assert.Equal(75, Zdrowie.health);
		Assert.True(Gra_(Get<AudioSource>("Pila"), "Pila"));
		Assert.False(Get<AudioSource>("Pila").loop);
		// Held against the saw, then on the other one, and back 2.1 s later: one sound a touch.
		Engine.Run(1);
		Astro.transform.position = new Vector3(-5.5f, 1, 0);
		Engine.Run(2.1f);
		Astro.transform.position = new Vector3(0.5f, 5.5f, 0);
		Engine.Run(3);
		// Pila's two clips are the first touch and the return at the end; staying against it for
		// the first second adds none.
		Assert.Equal(2, Get<AudioSource>("Pila").played.Count);
		Assert.Single(Get<AudioSource>("Pila2").played);
	}

	// An inactive object (a prefab) with a Rigidbody2D, tagged so its clones can be counted.
	static Rigidbody2D Prefab(string tag)
	{
		GameObject g = Ukryty(tag);
		g.tag = tag;
		return g.Dodaj<Rigidbody2D>();
	}

	[Fact]
	public void Turret_turns_to_the_hero_and_fires_homing_bullets_gone_after_3s()
	{
		turet t = null;
		Poziom(() =>
		{
			Rigidbody2D kula = Prefab("Kula");
			kula.gameObject.Dodaj<Pocisk>(p => p.astro = Go("Astro").transform);
			t = Obiekt("Turet", 8, 9).Dodaj<turet>(k => { k.Astro = Go("Astro").transform; k.Zasieg = 15; k.Przerwa = 1; k.Namierzanie = 5; k.pocisk = kula; });
		});
		Engine.Run(1.1f);
		// After 1.1 s the turret's down axis (-up) must point within 5° of the hero, and exactly
		// one bullet exists.
		Assert.True(Vector3.Angle(-t.transform.up, Astro.transform.position - t.transform.position) < 5);
		GameObject kula1 = GameObject.FindGameObjectsWithTag("Kula").Single();
		Engine.Run(0.5f);
		Assert.True(Vector3.Angle(kula1.transform.right, Astro.transform.position - kula1.transform.position) < 30);
		Engine.Run(2.6f);
		// kula1 == null goes through Object's ==, which is true once the object is destroyed even
		// though the reference is still set. Assert.Null would see the non-null reference and
		// fail.
		Assert.True(kula1 == null);
		// At 4.2 s the first bullet is gone and three later ones are live.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Kula").Length);
	}

	static void Rakieta_(string name, float x, float y)
	{
		GameObject g = Obiekt(name, x, y);
		g.Dodaj<Rigidbody2D>();
		// The box is 0.4 by 0.4. With Predkosc 5, Wznoszenie 0.5 and Namierzanie 3, the test below
		// expects a straight climb at x 3 for the first 0.4 s.
		g.Dodaj<BoxCollider2D>(c => c.size = new Vector2(0.4f, 0.4f));
		g.Dodaj<SpriteRenderer>();
		g.Dodaj<AudioSource>();
		g.Dodaj<Rakieta_cos_sieunosi1>(r =>
		{
			r.Dym = Obiekt(name + "_dym", 0, 0, g.transform);
			r.Dym.Dodaj<ParticleSystem>();
			r.Explosion = Ukryty(name + "_wybuch", g.transform);
			r.Explosion.Dodaj<ParticleSystem>();
			r.uszkodzenia = 20;
			r.Predkosc = 5;
			r.Wznoszenie = 0.5f;
			r.Namierzanie = 3;
		});
	}

	[Fact]
	public void Rocket_rises_homes_explodes_on_the_hero_and_is_gone_after_its_explosion()
	{
		Poziom(() => Rakieta_("Rakieta1", 3, 8));
		Engine.Run(0.2f);
		// After 0.2 s it has climbed more than 0.5 while x stays at 3 to two decimals, and x is
		// checked again at 0.4 s.
		Assert.True(Go("Rakieta1").transform.position.y > 8.5f);
		Assert.Equal(3, Go("Rakieta1").transform.position.x, 2);
		Engine.Run(0.2f);
		Assert.Equal(3, Go("Rakieta1").transform.position.x, 2);
		// 80 is 100 less uszkodzenia 20, so the hero takes one hit only.
		Assert.True(Az(() => Zdrowie.health < 100, 6));
		Assert.Equal(80, Zdrowie.health);
		Assert.NotNull(Go("Rakieta1_wybuch"));
		Assert.False(Get<SpriteRenderer>("Rakieta1").enabled);
		Assert.False(Get<ParticleSystem>("Rakieta1_dym").enableEmission);
		// 1.6 s after the hit, the rocket object itself is gone.
		Engine.Run(1.6f);
		Assert.Null(Go("Rakieta1"));
	}

	[Fact]
	public void Rockets_hurt_only_the_hero_Rocket_Ludzik_fires_on_its_period_until_game_over_boss_rockets_expire()
	{
		Poziom(() =>
		{
			// Rakieta2 starts 1.5 below the box Sciana at (20, 9.5), so climbing it meets the
			// wall, not the hero. It is gone by 2.1 s with the health unchanged.
			Rakieta_("Rakieta2", 20, 8);
			Obiekt("Sciana", 20, 9.5f).Dodaj<BoxCollider2D>();
			Rigidbody2D r = Prefab("R");
			// Ludzik fires clones of the inactive prefab R with Czas_wystrzalu 1. There are two
			// clones by 2.1 s, each moving straight up at exactly 10.
			Obiekt("Ludzik", 20, 20).Dodaj<AudioSource>().gameObject.Dodaj<Rocket_Ludzik>(l => { l.Czas_wystrzalu = 1; l.Wystrzal = Dzwiek("Wystrzal"); l.rakieta = r; });
			// BossR at (0.8, 5.5) meets the hero inside Poziom (85 = 100 - 15) and is destroyed.
			// BossR2 at x 30 touches nothing. BossR3 at (0, 9.5) is gone by 2.1 s without hurting
			// the hero.
			foreach (var (n, x, y) in new[] { ("BossR", 0.8f, 5.5f), ("BossR2", 30f, 5.5f), ("BossR3", 0f, 9.5f) })
			{
				GameObject g = Obiekt(n, x, y);
				g.Dodaj<Rigidbody2D>();
				g.Dodaj<BoxCollider2D>();
				g.Dodaj<boss_rocket>(b => b.uszkodzenia = 15);
			}
		});
		Assert.Equal(85, Zdrowie.health);
		Assert.Null(Go("BossR"));
		Engine.Run(2.1f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("R").Length);
		Assert.True(GameObject.FindGameObjectsWithTag("R").All(g => g.GetComponent<Rigidbody2D>().velocity == Vector2.up * 10));
		Assert.NotNull(Go("BossR2"));
		Assert.Null(Go("BossR3"));
		Assert.Equal(85, Zdrowie.health);
		Assert.Null(Go("Rakieta2"));
		// With gameover set, the next second removes BossR2, and Ludzik fires no third rocket.
		Zdrowie.gameover = true;
		Engine.Run(1);
		Assert.Null(Go("BossR2"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("R").Length);
	}

	[Fact]
	public void Boss_strikes_with_claws_fires_volleys_charges_and_walks_after_the_hero()
	{
		boss1 b = null;
		Poziom(() =>
		{
			Rigidbody2D osa = Prefab("Osa");
			GameObject g = Obiekt("Boss", 12, 5.5f);
			g.Dodaj<Animator>();
			// The private field rand is set by reflection. If the field is renamed, GetField
			// returns null and SetValue throws, so the test fails in setup.
			b = g.Dodaj<boss1>(k =>
			{
				// Two claws as children, 1 to the boss's left and 0.5 above and below its centre.
				k.Strzypce = new[] { Obiekt("Szczypce1", -1, 0.5f, g.transform), Obiekt("Szczypce2", -1, -0.5f, g.transform) };
				k.pocisk = osa;
				k.timer_idle_Atack = 0.1f;
				// Walking speed by curve: 1 at -1 and at 1, 0 at 0.
				k.PredkoscChodzenia = new AnimationCurve(new Keyframe(-1, 1), new Keyframe(0, 0), new Keyframe(1, 1));
				// Seeded so the first volley draws a longer claw round than the one just ended.
				typeof(boss1).GetField("rand", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(k, new System.Random(1));
			});
		});
		Animator a = b.GetComponent<Animator>();
		// A claw is open right after Poziom. Within 0.5 s the boss walks left from x 12, with
		// Walk_L set and layer 1 weighted 0.1.
		Assert.True(a.GetBool("Otw_strzyp1") || a.GetBool("Otw_strzyp2"));
		Engine.Run(0.5f);
		Assert.True(b.transform.position.x < 12);
		Assert.True(a.GetBool("Walk_L"));
		Assert.Equal(0.1f, a.GetLayerWeight(1), 3);
		Assert.True(Az(() => b.Atack_count == 1, 3));
		Assert.True(Az(() => a.GetBool("Osy"), 15));
		// 0.6 s after Osy is set, three wasp clones exist and Atack_count has reached 5. By the
		// time Cof is set there are nine.
		Engine.Run(0.6f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Osa").Length);
		Assert.Equal(5, b.Atack_count);
		Assert.True(Az(() => a.GetBool("Cof"), 60));
		Assert.Equal(9, GameObject.FindGameObjectsWithTag("Osa").Length);
		b.Strzypce_Dmg();
		Assert.Equal(80, Zdrowie.health);
	}

	[Fact]
	public void Rotate_Boss_pushes_the_hero_by_keys_touch_and_tilt()
	{
		// Each mode runs in its own level. Rotate is disabled on the hero so only Rotate_Boss
		// moves it, and exactly one of Keyboard, TouchControl and Accelerometr is on.
		foreach (int tryb in new[] { 0, 1, 2 })
		{
			Poziom(() =>
			{
				Go("Astro").GetComponent<Rotate>().enabled = false;
				Go("Astro").Dodaj<Rotate_Boss>(r => { r.Keyboard = tryb == 0; r.TouchControl = tryb == 1; r.Accelerometr = tryb == 2; });
			});
			if (tryb == 0) Input.SetKey("a", true);
			if (tryb == 1) Trzymaj("Button_Lewo", true);
			if (tryb == 2) Input.acceleration = new Vector3(-0.5f, 0, 0);
			Engine.Run(0.2f);
			// Key "a" must push the hero toward positive x, faster than 0.5 within 0.2 s. The held
			// Button_Lewo and a tilt of -0.5 must push it toward negative x.
			Assert.Equal(tryb == 0, Astro.GetComponent<Rigidbody2D>().velocity.x > 0.5f);
			Assert.Equal(tryb != 0, Astro.GetComponent<Rigidbody2D>().velocity.x < -0.5f);
		}
	}

	static Zielony Zielony_(bool kierunek, System.Action<Zielony> ustaw = null)
	{
		// Ground on layer 10, 40 wide, with its top face at y -19.5. Triggers tagged Zwrot at x -3
		// and 3 bound the patrol, which starts between them at y -19.3 with a kinematic body and a
		// 0.5 box.
		Obiekt("Teren", 0, -20, null, "Untagged", 10).Dodaj<BoxCollider2D>(c => c.size = new Vector2(40, 1));
		foreach (float x in new[] { -3f, 3f }) Obiekt("Zwrot", x, -19.3f, null, "Zwrot").Dodaj<BoxCollider2D>(c => c.isTrigger = true);
		GameObject g = Obiekt("Zielony", 0, -19.3f);
		g.Dodaj<Rigidbody2D>(r => r.isKinematic = true);
		g.Dodaj<BoxCollider2D>(c => c.size = new Vector2(0.5f, 0.5f));
		g.Dodaj<Animator>();
		g.Dodaj<Puppet2D_GlobalControl>();
		return g.Dodaj<Zielony>(z => { z.predkosc = 2; z.atackdistance = 2; z.Kierunek = kierunek; ustaw?.Invoke(z); });
	}

	static void Obok(Zielony z, float dx)
	{
		// The physics step neither integrates nor pushes kinematic bodies, so the hero stays where
		// it is put. The 0.05 s run then measures the enemy's reaction at exactly dx.
		Astro.GetComponent<Rigidbody2D>().isKinematic = true;
		Astro.transform.position = z.transform.position + new Vector3(dx, 0, 0);
		Engine.Run(0.05f);
	}

	[Fact]
	public void Patrol_walks_turns_at_Zwrot_and_attacks_the_hero_in_reach()
	{
		Zielony z = null;
		Poziom(() => z = Zielony_(false));
		Engine.Run(0.5f);
		// Kierunek false starts it walking left with flip set. After it turns at the Zwrot at -3,
		// Kierunek is true and flip is cleared.
		Assert.True(z.transform.position.x < -0.5f);
		Assert.True(z.GetComponent<Puppet2D_GlobalControl>().flip);
		Assert.True(Az(() => z.Kierunek, 3));
		Assert.False(z.GetComponent<Puppet2D_GlobalControl>().flip);
		float x = z.transform.position.x;
		Engine.Run(1.5f);
		Assert.True(z.transform.position.x > x + 0.5f);
		// It keeps just above the ground's top at -19.5.
		Assert.InRange(z.transform.position.y, -19.49f, -19.47f);
		// 1.5 to its right is inside atackdistance 2, so it attacks.
		Obok(z, 1.5f);
		Assert.True(z.Atack);
		Assert.True(z.GetComponent<Animator>().GetBool("Atack"));
	}

	[Fact]
	public void Patrol_falls_asleep_and_wakes_after_its_time_or_when_the_hero_comes_near()
	{
		Zielony z = null;
		// Czas_pobudki 1 falls between the 0.9 s and 0.9 + 0.2 s figures given to the two wake
		// checks below.
		Poziom(() => z = Zielony_(true, k => { k.Czekanie = true; k.Czas_zasypiania = 0.5f; k.Czas_pobudki = 1; k.atackdistance = 0.5f; }));
		Assert.True(Az(() => z.Czeka, 0.6f));
		Assert.True(z.Idle);
		Assert.False(Az(() => !z.Czeka, 0.9f));
		Assert.True(Az(() => !z.Czeka, 0.2f));
		Assert.True(z.Walk);
		Assert.True(Az(() => z.Czeka, 0.6f));
		// 1.5 away wakes it but is outside atackdistance 0.5, so it does not attack.
		Obok(z, 1.5f);
		Assert.False(z.Czeka);
		Assert.False(z.Atack);
	}

	[Fact]
	public void Waypoint_enemy_follows_the_chain_to_the_waypoint_nearest_the_hero()
	{
		Waypoint_2[] w = new Waypoint_2[4];
		Enemy_2 e = null;
		Poziom(() =>
		{
			Obiekt("Sterownik", 0, 0, null, "waypointController").Dodaj<WaypointController_2>();
			for (int i = 0; i < 4; i++)
			{
				// Waypoints 6 apart at x 0, 6, 12 and 18 and y 8, on layer 8 and tagged waypoint2.
				// Each has a 3D box and is linked both ways to its neighbour.
				GameObject g = Obiekt("W" + i, i * 6, 8, null, "waypoint2", 8);
				g.Dodaj<Collider>();
				w[i] = g.Dodaj<Waypoint_2>();
				if (i > 0) { w[i].sasiedzi.Add(w[i - 1]); w[i - 1].sasiedzi.Add(w[i]); }
			}
			e = Obiekt("Wrog2", 18, 9).Dodaj<Enemy_2>(k => k.smoothTime = 1);
		});
		// Starting at (18, 9), one above W3, the enemy has W3 before any run.
		Assert.Equal(w[3].gameObject, e.closestWaypoint);
		Engine.Run(2.1f);
		// W3's playerLocation lists the hero, then W0 to W3. W0's own lists the hero, then W0.
		Assert.Equal(w.Select(k => k.transform).Prepend(Astro.transform), w[3].playerLocation);
		Assert.Equal(new[] { Astro.transform, w[0].transform }, w[0].playerLocation);
		Assert.True(Az(() => e.closestWaypoint == w[0].gameObject, 15));
		Assert.True(Az(() => Vector3.Distance(e.transform.position, w[0].transform.position) < 0.5f, 10));
		// A search that finds nothing, with the hero far off, leaves later searches as they were.
		Astro.GetComponent<Rigidbody2D>().isKinematic = true;
		Astro.transform.position = new Vector3(200, 8, 0);
		Engine.Run(2.1f);
		// Back at (18, 11), near W3, a new search gives W3 the short list of the hero, then W3.
		Astro.transform.position = new Vector3(18, 11, 0);
		Engine.Run(2.1f);
		Assert.Equal(new[] { Astro.transform, w[3].transform }, w[3].playerLocation);
	}

	[Fact]
	public void Walkers_turn_at_ledges_walls_and_triggers_and_keep_to_the_ground()
	{
		ZeroWaypointAi zero = null;
		Ruch2d ruch = null;
		Ruch3d ruch3d = null;
		Poziom(() =>
		{
			// The shelf spans x 27 to 33 with its top at -39.5. The unit box Sciana fills x 32 to
			// 33 at its right end, and Zero starts on the shelf at x 30.
			Obiekt("Polka", 30, -40).Dodaj<Collider>(c => c.size = new Vector3(6, 1, 1));
			Obiekt("Sciana", 32.5f, -39).Dodaj<Collider>();
			zero = Obiekt("Zero", 30, -39).Dodaj<Collider>().gameObject.Dodaj<ZeroWaypointAi>();
			// The 2D ground spans x 45 to 75 with its top at -39.5. A trigger box at x 57 stands 3
			// to the left of Ruch.
			Obiekt("Teren", 60, -40, null, "Untagged", 10).Dodaj<BoxCollider2D>(c => c.size = new Vector2(30, 1));
			Obiekt("Znacznik", 57, -37.4f).Dodaj<BoxCollider2D>(c => c.isTrigger = true);
			GameObject r = Obiekt("Ruch", 60, -36);
			r.Dodaj<Rigidbody2D>(k => k.isKinematic = true);
			r.Dodaj<BoxCollider2D>(c => c.size = new Vector2(0.5f, 0.5f));
			ruch = r.Dodaj<Ruch2d>();
			// The 3D ground tagged Planet spans x 75 to 105 with its top at -39.5. A trigger box
			// sits at x 88, 2 to the left of Ruch3d.
			Obiekt("Grunt", 90, -40, null, "Planet").Dodaj<Collider>(c => c.size = new Vector3(30, 1, 1));
			Obiekt("Znacznik3D", 88, -39.5f).Dodaj<Collider>(c => c.isTrigger = true);
			GameObject b = Obiekt("Ruch3d", 90, -38.5f);
			b.Dodaj<Collider>();
			ruch3d = b.Dodaj<Ruch3d>(k => k.target = b);
		});
		float min = 99, max = 0;
		// 480 single frames, tracking the extremes of Zero's x to show it turns back at both ends.
		for (int i = 0; i < 480; i++)
		{
			Engine.Frame();
			min = Mathf.Min(min, zero.transform.position.x);
			max = Mathf.Max(max, zero.transform.position.x);
		}
		// Zero's centre turns near 28 and 31, inside the shelf edge at 27 and the wall face at 32.
		Assert.InRange(min, 27.9f, 28.1f);
		Assert.InRange(max, 30.9f, 31.1f);
		Assert.True(ruch.Kierunek);
		Assert.InRange(ruch.distance, 2.06f, 2.11f);
		Assert.True(ruch.transform.position.x > 65);
		Assert.True(ruch3d.Kierunek);
		// Ruch3d ends with its centre at the ground top of -39.5 or up to 0.04 above it, having
		// moved right past x 92.
		Assert.InRange(ruch3d.transform.position.y, -39.5f, -39.46f);
		Assert.True(ruch3d.transform.position.x > 92);
	}

	[Fact]
	public void Watcher_sees_the_hero_in_its_view_and_the_eye_follows_the_hero()
	{
		see s = null;
		Poziom(() =>
		{
			GameObject p = Go("Astro");
			p.Dodaj<Collider>();
			GameObject g = Obiekt("Straznik", 5, 5.5f);
			// A yaw of -90° turns the forward axis from +z to (-1, 0, 0), toward the hero's side
			// of x 5.
			g.transform.rotation = Quaternion.Euler(0, -90, 0);
			s = g.Dodaj<see>(k => { k.Player = p; k.fieldOfViewDegrees = 60; k.visibilityDistance = 10; });
			GameObject oko = Obiekt("Oko");
			oko.Dodaj<oko>(o => o.zrenica = Obiekt("Zrenica", 0, 0, oko.transform));
		});
		// _canSeePlayer is private and read by reflection, so renaming it makes GetField return
		// null and GetValue throw.
		FieldInfo widzi = typeof(see).GetField("_canSeePlayer", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True((bool)widzi.GetValue(s));
		// An obstacle at x 2.5, on the watcher's line toward the hero, blocks the view after one
		// frame.
		Obiekt("Przeszkoda", 2.5f, 5.5f).Dodaj<Collider>();
		Engine.Frame();
		Assert.False((bool)widzi.GetValue(s));
		// The pupil's right axis must point within 1° of the hero's position vector itself.
		Assert.True(Vector3.Angle(Go("Zrenica").transform.right, Astro.transform.position) < 1);
	}

	[Fact]
	public void Decor_rotates_walks_splines_places_items_and_tweens_with_the_finish_sound()
	{
		SplineWalker[] w = new SplineWalker[3];
		Poziom(() =>
		{
			// At 90 degrees per second about z, 1.25 s gives 112.5, inside the 112 to 116 check
			// below.
			Obiekt("Obrot").Dodaj<ObjectRotate>(o => o.PredkoscZ = 90);
			// Four control points 1 apart along x, so the curve runs from x 100 to 103 in world
			// space.
			BezierSpline sp = Obiekt("Spline", 100, 0).Dodaj<BezierSpline>(s => s.points = new[] { Vector3.zero, Vector3.right, Vector3.right * 2, Vector3.right * 3 });
			// Modes 0, 1 and 2 are cast to SplineWalkerMode, each with duration 1. At 1.25 s the
			// first rests at the end, 103, and the other two are checked near 100.8 and 102.2.
			for (int i = 0; i < 3; i++) w[i] = Obiekt("Walker" + i).Dodaj<SplineWalker>(k => { k.spline = sp; k.duration = 1; k.mode = (SplineWalkerMode)i; });
			Transform[] items = new[] { Ukryty("Ozdoba1"), Ukryty("Ozdoba2") }.Select(g => { g.tag = "Ozdoba"; return g.transform; }).ToArray();
			// frequency 2 with two items places four copies, checked at x 100, 101, 102 and 103.
			Obiekt("Dekorator").Dodaj<SplineDecorator>(d => { d.spline = sp; d.frequency = 2; d.items = items; });
			Obiekt("Tween").Dodaj<UI_Dotween_position>(d =>
			{
				d.Use_Transform = d.Use_Scale = true;
				d.Position = new Vector3(0, 2, 0);
				d.Time_Transform = d.Time_Scale = 1;
				d.Scale = Vector3.one * 2;
				d.Loop_Scale = true;
				d.Finish = Go("UI GUI");
			});
		});
		Assert.Equal(new[] { 100f, 101f, 102f, 103f }, GameObject.FindGameObjectsWithTag("Ozdoba").Select(g => (float)System.Math.Round(g.transform.position.x, 2)).OrderBy(x => x));
		Engine.Run(0.5f);
		// Halfway through Time_Transform and Time_Scale of 1, position y is checked near 1 of its
		// target 2, and scale near 1.5, between 1 and 2.
		Assert.InRange(Go("Tween").transform.localPosition.y, 0.9f, 1.2f);
		Assert.InRange(Go("Tween").transform.localScale.x, 1.4f, 1.6f);
		Engine.Run(0.75f);
		Assert.Equal(103, w[0].transform.position.x, 2);
		Assert.InRange(w[1].transform.position.x, 100.7f, 100.9f);
		Assert.InRange(w[2].transform.position.x, 102.1f, 102.3f);
		Assert.InRange(Go("Obrot").transform.eulerAngles.z, 112, 116);
		// At 1.25 s both tweens sit exactly on their targets, even with Loop_Scale set, and Finish
		// has played Gwiazdka on the HUD's AudioSource.
		Assert.Equal(new Vector3(0, 2, 0), Go("Tween").transform.localPosition);
		Assert.Equal(Vector3.one * 2, Go("Tween").transform.localScale);
		Assert.True(Gra_(Hud.GetComponent<AudioSource>(), "Gwiazdka"));
	}

	[Fact]
	public void Screen_never_sleeps_and_the_basket_sound_plays_only_with_a_clip()
	{
		// Set to SystemSetting first, so the check below shows that SCREEN_NO_SLEEP changed it.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Poziom(() => { Obiekt("Ekran").Dodaj<SCREEN_NO_SLEEP>(); Puls("Koszyk_bez").Dodaj<Sound_koszyk>(); });
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// Koszyk_K is found in the level rather than built here. Koszyk_bez gets a Sound_koszyk
		// with nothing set, and its Play must start no clip.
		Get<Sound_koszyk>("Koszyk_K").Play();
		Get<Sound_koszyk>("Koszyk_bez").Play();
		Assert.Single(Get<AudioSource>("Koszyk_K").played);
		Assert.Empty(Get<AudioSource>("Koszyk_bez").played);
	}

	[Fact]
	public void Light_points_sort_by_angle()
	{
		// Each VLSPoint gets a position and an angle. Sort uses the type's own ordering, expected
		// ascending by angle whatever the positions.
		List<VLSPoint> p = new List<VLSPoint> { new VLSPoint(Vector3.zero, 90), new VLSPoint(Vector3.one, -10), new VLSPoint(Vector3.up, 45) };
		p.Sort();
		Assert.Equal(new[] { -10f, 45f, 90f }, p.Select(x => x.angle));
	}
}
