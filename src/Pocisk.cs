/*
 * Homing projectile that each frame turns toward the astro transform, flies along its right axis
 * at speed 10, and destroys itself three seconds after starting.
 */
using UnityEngine;

public class Pocisk : MonoBehaviour {
	public Transform astro;
	void Start () {
		Destroy(gameObject, 3);
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "Astro"){

		}

		if(col.tag == "Planet"){
				
				}
	}
	void Update () {
		Vector3 dir = astro.position - transform.position;
		float newAngle = Mathf.Atan2(dir.y, dir.x)*Mathf.Rad2Deg;
		Quaternion target = Quaternion.AngleAxis(newAngle, Vector3.forward);
		// The deltaTime*10 Slerp factor eases the turn instead of snapping to the target angle.
		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * 10);
		GetComponent<Rigidbody2D>().velocity = transform.right * 10;
		
	}
}
