/*
 * Slides this object along kierunek each frame and, when a ray cast from target along this
 * object's down axis hits a Planet-tagged collider, sinks it toward the hit point and turns target
 * to stand on the surface normal.
 */
using UnityEngine;

public class Ruch3d : MonoBehaviour {
	
	public GameObject target;
	private float curDir;	
	private Vector3 cNormal;
	private Vector3 curNormal = Vector3.up;
	public float distance;
	public bool Kierunek;
	public Vector3 kierunek = Vector3.left;
	
	void OnTriggerEnter(Collider other) {
		Debug.Log ("Collision: " + GetComponent<Collider>().name);
		// Any trigger flips the flag, so kierunek alternates between +x and -x on each contact.
		Kierunek = !Kierunek;
		if(Kierunek)
		{
			
			kierunek = new Vector3(1,0,0);
			
		}else{
			
			kierunek = new Vector3(-1,0,0);
			
		}
	}
	void Update () {		
		cNormal = transform.TransformDirection(Vector3.down);
		Debug.DrawRay(transform.localPosition, transform.TransformDirection(Vector3.down), Color.green);
		RaycastHit hit;
		
		if(Physics.Raycast(target.transform.position, cNormal, out hit)) {
			if(hit.transform.gameObject.tag == "Planet") {
				// With t = 1 Lerp returns hit.normal itself, so there is no smoothing.
				curNormal = Vector3.Lerp(curNormal, hit.normal, 1f);
				
				distance = Vector3.Distance(transform.position, hit.point);
				if(distance > .03) {
					
					transform.Translate(Vector3.down * Time.deltaTime);
				}
				
				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, curNormal);
				target.transform.rotation = rotation * Quaternion.Euler(0, 0, curDir);
			}
		}		
		transform.Translate(kierunek * Time.deltaTime);		
	}
}
