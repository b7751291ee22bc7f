/*
 * Moves an object over terrain on the "Teren" layer. Each frame it casts a ray 10 units along its
 * own down direction and eases its up direction toward the normal of the hit surface. It nudges
 * itself to stay 2.07–2.10 units above the hit point and moves by kierunek in local space. Each
 * trigger entry flips kierunek between 5 and -5 on x.
 */
using UnityEngine;

public class Ruch2d : MonoBehaviour {

	public Vector2 kierunek = Vector2.left;

	public GameObject target;
	private Vector2 curNormal = Vector2.up;
	float curDir;
	Vector3 cNormal;

	
	public float smooth = 2f;
	
	public float distance;

	public bool Kierunek = false;

	void OnTriggerEnter2D (Collider2D other) {

		Kierunek = !Kierunek;
		if(Kierunek == true)
		{
			kierunek = new Vector3 (5,0,0);
		}
		if(Kierunek == false)
		{
			kierunek = new Vector3 (-5,0,0);
		}


	}

	
	void Update () {

		cNormal = transform.TransformDirection(-Vector2.up);
		RaycastHit2D hit = Physics2D.Raycast(transform.position, cNormal, 10, 1 << LayerMask.NameToLayer("Teren"));
		
		if (hit.collider != null)
		{
			curNormal = Vector2.Lerp(curNormal, hit.normal, smooth*Time.deltaTime);
			
			distance = Vector3.Distance(transform.position, hit.point);
			
			if(distance > 2.10f)
				transform.Translate(-Vector2.up * Time.deltaTime * 1f);
			if(distance < 2.07f)
				transform.Translate(Vector2.up * Time.deltaTime * 1f);
			
		}
		
		Quaternion rot = Quaternion.FromToRotation(new Vector3(0f, 0.99f, 0f), curNormal);
		this.transform.rotation = rot;
		transform.Translate(kierunek * Time.deltaTime);
		
	}
}
