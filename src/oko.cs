using UnityEngine;


/// <summary>
/// Turns the pupil in the plane, keeping its forward on +z. dir points from the eye to the target.
/// </summary>
public class oko : MonoBehaviour {
    public GameObject zrenica;
   private Transform Zrenica;
    private GameObject Target;
 
    void Awake()
    {
        Zrenica = zrenica.transform;
    }
    void Start()
    {
        // Looked up by name. If nothing is named "Astro", Update returns and the pupil never
        // turns.
        Target = GameObject.Find("Astro");
    }
    void Update()
    {
        if (Target == null)
        return;
        
        Vector2 dir = new Vector2(Target.transform.position.x - transform.position.x,Target.transform.position.y - transform.position.y);
        Zrenica.LookAt(Zrenica.position + Vector3.forward, Vector3.Cross(Vector3.forward, dir));

    }
}
