/*
 * Switches off the Laser on the Off object when something tagged Astro enters this trigger.
 */
using UnityEngine;

public class Przycisk : MonoBehaviour {
	 Laser laser;
	public GameObject Off;
	void Awake () {
		laser = Off.GetComponent<Laser>();
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Astro")){
			laser.OFF();
		}	}
}
