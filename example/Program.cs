// The start: loads level "Level1_1" on the stand-in host and holds the keys given as pairs of a
// key and seconds (none: 3 s holding nothing), then prints what the HUD shows.
using System;
using System.Globalization;
using UnityEngine;

Engine.scenes["Level1_1"] = Scena.Level1_1;
Application.LoadLevel("Level1_1");
if (args.Length == 0) Engine.Run(3);
for (int i = 0; i + 1 < args.Length; i += 2)
{
	Input.SetKey(args[i], true);
	Engine.Run(float.Parse(args[i + 1], CultureInfo.InvariantCulture));
	Input.SetKey(args[i], false);
}

UI_GUI hud = GameObject.Find("UI GUI").GetComponent<UI_GUI>();
GameObject astro = GameObject.Find("Astro");
int stars = (hud.OneStar.activeSelf ? 1 : 0) + (hud.TwoStar.activeSelf ? 1 : 0) + (hud.ThreeStar.activeSelf ? 1 : 0);
Console.WriteLine("Crystals: " + hud.liczbakrysztalkow.text);
Console.WriteLine("Fruit: " + hud.liczbaowocow.text);
Console.WriteLine("Health: " + astro.GetComponent<PlayerHealth>().health);
Console.WriteLine("Summary: " + (hud.Podsumowanie.activeSelf ? "open, " + stars + " stars" : "not open"));
Console.WriteLine("Hero at: " + astro.transform.position);
