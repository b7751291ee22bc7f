/*
 * Chases the player by moving between waypoints. Start finds the player and the waypoint
 * controller by tag and picks the waypoint nearest the enemy. Each frame, Update glides toward
 * that waypoint and, once close, switches to a point taken from that waypoint's playerLocation
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_2 : MonoBehaviour {

	public Transform playerTransform;
	public WaypointController_2 WaypointControllerScript;
	public GameObject closestWaypoint;
	public List<Transform> playerLocation;

	public float smoothTime = 10.3f;
	public float maxSpeed = 4.0f;
	public float distanceToWaypoint = 3.0f;

	/// <summary>
	/// SmoothDamp reads and updates this each frame, so it must persist between calls.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		playerTransform = GameObject.FindGameObjectWithTag ("Astro").transform;
		WaypointControllerScript = GameObject.FindGameObjectWithTag ("waypointController").GetComponent<WaypointController_2>();
		closestWaypoint = WaypointControllerScript.FindClosestWaypoint (transform);
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerLocation = closestWaypoint.GetComponent<Waypoint_2>().playerLocation;

		float distance = Vector3.Distance (transform.position, closestWaypoint.transform.position);
		if(distance < distanceToWaypoint)
		{
			// This picks the second-to-last entry: with Count 4, n is 2. The enemy only switches
			// when the list has at least three entries.
			int n = playerLocation.Count - 2;
			if(n > 0)
			{
				closestWaypoint = playerLocation[n].gameObject;
			}
		}

		Vector3 targetPos = closestWaypoint.transform.position; 
		transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime, maxSpeed);

	}
}
