/*
 * Decides which planet the player is attached to. While unattached, each frame it linecasts on the
 * Planet layer toward every entry of Planet and keeps the smallest surface distance seen in
 * distance. It parents Astro to a planet that is both within Distance_planet of its surface and
 * within srodek_smooth of its centre. While attached, it measures only to that planet and moves
 * Astro back under World once the surface is farther than Distance_planet. The gravity and camera
 * scripts read parent_planet and camera_center.
 */
using UnityEngine;

public class Planet_Ray_Distance : MonoBehaviour {
    public GameObject[] Planet;
    private GameObject planet;

    public float Distance_planet = 5;
    public float srodek_smooth = 40;

    public Transform Astro;
    public Transform World;
    private int index;
    private int PlanetCount;
    public float distance;
    public float distanceW;

    private Vector3 p2;

    public GameObject parent_planet;
    public GameObject camera_center;
    public bool parent;
    private float distanceR;

	// Use this for initialization
	void Start () {
        // PlanetCount is the last valid index, and the loop starts i at -1, so index runs from 0
        // up to it.
        PlanetCount = Planet.Length - 1;
        camera_center = Astro_m.Astro_O;
    }
	
	// Update is called once per frame
	void Update () {

        if (parent_planet == null)
        {
            for (int i = -1; i < PlanetCount; i++)
            {
                index = i + 1;
                planet = Planet[index];

                p2 = planet.transform.position;
                RaycastHit2D hit = Physics2D.Linecast(transform.position, p2, 1 << LayerMask.NameToLayer("Planet"));

                
                distanceW = Vector3.Distance(transform.position, hit.point);
                distanceR = Vector3.Distance(transform.position, planet.transform.position);

                Debug.Log(transform.position + " -> " + p2 + " = " + hit.collider + hit.point + distance);
                
                // A distance of zero is treated as unset. Nothing resets it in this branch, so
                // while the player is unattached it can only shrink from frame to frame.
                if (distance == 0)
                {
                    distance = distanceW;
                }

                if (distanceW < distance)
                {
                    distance = distanceW;
                }
                if (distanceW < Distance_planet && distanceR < srodek_smooth)     {
                    Astro.transform.parent = hit.collider.transform;

                    parent_planet = planet;
                    camera_center = planet;

                }

            }
        }
        else
        {
            p2 = parent_planet.transform.position;
            RaycastHit2D hit = Physics2D.Linecast(transform.position, p2, 1 << LayerMask.NameToLayer("Planet"));
            distance = Vector3.Distance(transform.position, hit.point);

            if (distance > Distance_planet)
            {
                Astro.transform.parent = World.transform;
                parent_planet = null;

                camera_center = gameObject;
            }
        }
	}
}
