/*
 * Turns a turret toward Astro and fires a projectile every Przerwa seconds while Astro is within
 * Zasieg.
 */
using UnityEngine;

public class turet : MonoBehaviour {

public Transform Astro;
public float Namierzanie;
public float Zasieg;
public float Przerwa;
private float distance;

public Rigidbody2D pocisk;

public float PredkoscPocisku;
public float Timer;
private Quaternion rotation;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 vectorToTarget = Astro.position - transform.position;
		rotation = Quaternion.LookRotation(vectorToTarget, Vector3.forward);
		// Zeroing x and y keeps only the z and w parts, so the turret turns in the 2D plane.
		rotation.x = 0.0f;
		rotation.y = 0.0f;	
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Namierzanie);
		
		distance = Vector3.Distance (transform.position, Astro.position);
			if (distance < Zasieg) 
		{
		Timer += Time.deltaTime;
			if (Timer >= Przerwa)
			{
			// Subtracting instead of resetting keeps the overshoot. For example, Przerwa 1 and
			// Timer 1.02 leave 0.02.
			Timer -= Przerwa;
			launchFireBall();
			}
		}
		
	}
	
	void launchFireBall()
	{
		Rigidbody2D bulletInstance = Instantiate(pocisk, transform.position, rotation)as Rigidbody2D;
		// Projectile speed is fixed at 100 along the turret's negative up axis.
		bulletInstance.velocity = -transform.up * 100;
		
	
		
	}
}
