/*
 * Every two seconds, finds a waypoint near the Astro-tagged player and calls initializeData on its
 * Waypoint_2 component. Waypoints are gathered once in Start by the waypoint2 tag, and the
 * proximity search uses physics overlap on the mask layers.
 */
using UnityEngine;

public class WaypointController_2 : MonoBehaviour {

    public GameObject[] waypoints;
    public Transform playerTransform;
    public int randomWaypoint;
    /// <summary>
    /// 256 is 1 &lt;&lt; 8, so only layer 8 is searched.
    /// </summary>
    public LayerMask mask = 256;
    public GameObject closestToPlayer;
    private float time;
    public Collider[] closeWaypoints;
    private int sphereDistance = 10;
    private int breakWhile = 1;

	void Start(){
		playerTransform = GameObject.FindGameObjectWithTag ("Astro").transform;
		waypoints = GameObject.FindGameObjectsWithTag ("waypoint2");
	}

	void Update() {
		time += Time.deltaTime;

		if (time > 2.0f) {
			GameObject closestToPlayer = FindClosestWaypoint (playerTransform);
			closestToPlayer.GetComponent<Waypoint_2>().initializeData();
			time = 0.0f;
		} 
	}


	public GameObject GetRandomWaypoint() {
		randomWaypoint = Random.Range (0, waypoints.Length);
		return waypoints [randomWaypoint];
	}


	public GameObject FindClosestWaypoint(Transform inTransform) {
		Vector3 currentPos = inTransform.position;
		float radius = 1.0f; 
		sphereDistance = 10;
		breakWhile = 1;

		closeWaypoints = Physics.OverlapSphere (currentPos, radius, mask);

		// If the 1-unit sphere finds fewer than 3, the radius grows through 10, 20, and so on up
		// to 90, and the first collider OverlapSphere lists is returned, with no distance sort.
		while (closeWaypoints.Length < 3 && breakWhile < 10) {

			closeWaypoints = Physics.OverlapSphere (currentPos, sphereDistance, mask);
			if (closeWaypoints.Length > 0) {
				return closeWaypoints[0].gameObject;
			}
			sphereDistance += 10;
			breakWhile++;
		}
		return closeWaypoints[0].gameObject;
		
	}
}
