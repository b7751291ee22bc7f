using UnityEngine;

public class Planet_Gravity : MonoBehaviour {

    public float StrengthOfAttraction;

    private GameObject planet;

    void Start()
    {
        // Only the first object tagged "Planet" attracts this body.
        planet = GameObject.FindGameObjectWithTag("Planet");
    }

    void FixedUpdate()
    {
        Vector3 planetToObject = planet.transform.position - transform.position;
        planetToObject.z = 0;
        float distance = planetToObject.sqrMagnitude;

        // distance holds the squared distance, giving inverse-square pull: twice as far means a
        // quarter of the force. The guard avoids dividing by almost zero.
        if (distance > 0.0001f)
        {
            GetComponent<Rigidbody2D>().AddForce(StrengthOfAttraction * planetToObject.normalized / distance * GetComponent<Rigidbody2D>().mass);
        }
    }
}
