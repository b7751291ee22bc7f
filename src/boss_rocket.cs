using UnityEngine;

public class boss_rocket : MonoBehaviour {
	
	private GameObject Astro;
	private Transform Astro_t;
	private Quaternion rotation;
	private int speed;
	public float Namierzanie = 1.5f;
	private float timer;
	public int uszkodzenia;
	private PlayerHealth PlayerHealth;

	// Use this for initialization
	void Start () {
		Astro = Astro_m.Astro_O;						
		Astro_t = Astro.transform;
		PlayerHealth = Astro_m.Astro_O.GetComponent <PlayerHealth> ();
	}

	void OnCollisionEnter2D (Collision2D other){
		if (other.gameObject.CompareTag ("Astro")) {
			PlayerHealth.TakeDmg (uszkodzenia);
			Destroy (gameObject);
	
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Turns toward the player at rate Namierzanie, keeping only the look rotation's z and w.
		var relativePos = Astro_t.position - transform.position;
		
		rotation = Quaternion.LookRotation (relativePos, Vector3.forward);
		
		rotation.x = 0;
		rotation.y = 0;
		
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * Namierzanie);
		
		
		// Redrawn every frame. Integer Range excludes 12, so speed is 8–11, along -up, the side the
		// turn points at the player.
		speed = Random.Range(8, 12);
		
		GetComponent<Rigidbody2D>().velocity = -transform.up * speed;
		timer += Time.deltaTime;
		// Removed after 3 s, or on touching the player after dealing uszkodzenia.
		if (timer >= 3) {
			Destroy(gameObject);	
		}
	}
}
