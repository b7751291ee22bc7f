/*
 * Caps the player's speed each physics step from the planet distance and the Jetpack flag. Near
 * the ground or while flying, speed is capped at maxSpeed. Far away and not flying, the cap is
 * read from the gravity curve.
 */
using UnityEngine;


public class speed : MonoBehaviour
{
private Planet_Ray_Distance Ray;
private Jetpack Flying;
private bool fly;
 public float predkosc;
private float distance;
public AnimationCurve gravity;
private float G;

void Awake ()
{
Ray = GetComponent<Planet_Ray_Distance>();
Flying = GetComponent<Jetpack>();
}
	
public float maxSpeed = 15f;
public float grunt = 3f;
		
	void FixedUpdate () {
	
	distance = Ray.distance;
	fly = Flying.isFlying;
	
	predkosc = GetComponent<Rigidbody2D>().velocity.magnitude;
	// Curve input is the distance, so the limit can change with altitude.
	G = gravity.Evaluate(distance);
	    
	
	           	    
		if (GetComponent<Rigidbody2D>().velocity.magnitude > maxSpeed && distance < grunt)
		{
	        GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * maxSpeed;       
	    }
	    
	    else if (GetComponent<Rigidbody2D>().velocity.magnitude > maxSpeed && fly)
		{
	        GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * maxSpeed;       
	    }
	
		else if (distance > grunt && !fly)
		{
        if (GetComponent<Rigidbody2D>().velocity.magnitude > G)
        {
		GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * G;       
        }
		}
		
	}
	
	
}
