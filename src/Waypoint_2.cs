using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A waypoint of the enemy graph (tag "waypoint2", layer 8, a Collider); sasiedzi are its
/// neighbours, set in the scene.
/// </summary>
public class Waypoint_2 : MonoBehaviour {

	public List<Waypoint_2> sasiedzi = new List<Waypoint_2>();
	public List<Transform> playerLocation = new List<Transform>();

	/// <summary>
	/// Run on the waypoint nearest the player. A breadth-first walk gives every reached waypoint the
	/// chain from the player through this one to it: its first entry is the player, its last itself,
	/// the one before the next step toward the player.
	/// </summary>
	public void initializeData () {
		playerLocation = new List<Transform> { Astro_m.Astro_T, transform };
		List<Waypoint_2> kolejka = new List<Waypoint_2> { this };
		for(int i = 0; i < kolejka.Count; i ++)
		{
			foreach(Waypoint_2 s in kolejka[i].sasiedzi)
			{
				if(kolejka.Contains(s)) continue;
				s.playerLocation = new List<Transform>(kolejka[i].playerLocation) { s.transform };
				kolejka.Add(s);
			}
		}
	}
}
