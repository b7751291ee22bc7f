/*
 * Pulls this body toward a planet each physics step with an inverse-square force scaled by its
 * mass. The target is the planet Planet_Ray_Distance has attached it to, or, when there is none,
 * the first Planet-tagged object found at start.
 */
using UnityEngine;

public class Planet_Gravity : MonoBehaviour {

    public float StrengthOfAttraction;

    private GameObject planet;

    void Start()
    {
        // The first object tagged "Planet" attracts this body until a planet captures it.
        planet = GameObject.FindGameObjectWithTag("Planet");
    }

    void FixedUpdate()
    {
        Planet_Ray_Distance ray = GetComponent<Planet_Ray_Distance>();
        GameObject cel = ray != null && ray.parent_planet != null ? ray.parent_planet : planet;
        Vector3 planetToObject = cel.transform.position - transform.position;
        planetToObject.z = 0;
        float distance = planetToObject.sqrMagnitude;

        // Skips the force when the body is almost at the planet's centre, where dividing by the
        // squared distance would produce a huge force.
        if (distance > 0.0001f)
        {
            GetComponent<Rigidbody2D>().AddForce(StrengthOfAttraction * planetToObject.normalized / distance * GetComponent<Rigidbody2D>().mass);
        }
    }
}
