using UnityEngine;

public class see : MonoBehaviour
{

	public GameObject Player;
    public float fieldOfViewDegrees;
    public float visibilityDistance;        
    private bool _canSeePlayer;
	
	
    void Start() {}
	
    /// <summary>
    /// The player counts as seen only within half of fieldOfViewDegrees either side of forward, and
    /// only when the first 3D collider hit within visibilityDistance is tagged "Astro". When the
    /// test fails, _canSeePlayer keeps its last value.
    /// </summary>
    void Update() 
     {
        RaycastHit hit;
        
        Vector3 relativePlayerPosition = Player.transform.position - this.transform.position;
        if (Vector3.Angle(relativePlayerPosition, this.transform.forward) <= fieldOfViewDegrees * 0.5f &&
            Physics.Raycast(this.transform.position, 
                            relativePlayerPosition, 
                            out hit, 
                            visibilityDistance)) {
            
			_canSeePlayer = hit.transform.CompareTag("Astro");
        }
    }
}
