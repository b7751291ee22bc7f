/*
 * Homing rocket that, once Wznoszenie seconds have passed, turns toward the player and flies along
 * its up axis, and is destroyed after Czasz_zycia seconds. Any collision stops the smoke, shows
 * the explosion, hides and disables the rocket, and starts a coroutine that removes it after the
 * particles finish. A hit on the Astro-tagged object also deals uszkodzenia damage.
 */
using UnityEngine;
using System.Collections;

public class Rakieta_cos_sieunosi1 : MonoBehaviour {
	GameObject Astro;
	public float Predkosc = 10f;
	Transform Astro_t;
	public float Namierzanie = 1.5f;
	public GameObject Dym;
	int speed;
	float timer = 0; 
	public float Wznoszenie = 2;
	public GameObject Explosion;
	public float Czasz_zycia = 30;
	Quaternion rotation;
	public AudioClip ExplosionSound, Lot;
	public int uszkodzenia;
	PlayerHealth PlayerHealth;
	// Use this for initialization
	void Start () {		
		Astro = Astro_m.Astro_O;
		Astro_t = Astro.transform;
		this.PlayerHealth = Astro_m.Astro_O.GetComponent<PlayerHealth>();
		if(Lot !=null){
			GetComponent<AudioSource>().PlayOneShot(Lot);
		}
	}
	void OnCollisionEnter2D(Collision2D other)  {
		if(other.gameObject.CompareTag("Astro")){			
			PlayerHealth.TakeDmg(uszkodzenia);			
			Dym.GetComponent<ParticleSystem>().enableEmission = false;
			Explosion.active = true;
			if(ExplosionSound != null){
				GetComponent<AudioSource>().loop =false;
				GetComponent<AudioSource>().PlayOneShot(ExplosionSound);
			}
			
			GetComponent<SpriteRenderer>().enabled = false;
			StartCoroutine(CheckIfAlive());
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = true;
			
			// Zeroing turn rate and speed stops FixedUpdate from moving or turning the rocket
			// while the explosion plays.
			Namierzanie = 0;
			Predkosc = 0;			
		}
		else{
			Dym.GetComponent<ParticleSystem>().enableEmission = false;
			Explosion.active = true;
			if(ExplosionSound != null){
				GetComponent<AudioSource>().loop =false;
				GetComponent<AudioSource>().PlayOneShot(ExplosionSound);
			}
			
			GetComponent<SpriteRenderer>().enabled = false;
			StartCoroutine(CheckIfAlive());
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = true;
		
			Namierzanie = 0;
			Predkosc = 0;
		
		}
		   
	}
	/// <summary>
	/// Polls every half second and destroys the rocket once the explosion particle system has no
	/// live particles left.
	/// </summary>
	IEnumerator CheckIfAlive () {
		ParticleSystem ps = Explosion.GetComponent<ParticleSystem>();
		while ( ps != null) 
		{
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive()) {
				Destroy(gameObject);
				break;
			}
		}
	}
	void FixedUpdate () {	
		timer += Time.deltaTime;	
		if(timer >=Wznoszenie){
		Vector3 vectorToTarget = Astro_t.position - transform.position;
		rotation = Quaternion.LookRotation(vectorToTarget, -Vector3.forward);
		// Zeroing x and y keeps only the z and w parts, limiting the aim to a turn about the z
		// axis.
		rotation.x = 0;
		rotation.y = 0;
		
		}		
		// The turn is gradual: Namierzanie 1.5 at a 0.02 s step moves about 3% of the remaining
		// angle per step.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Namierzanie);
		speed = Random.Range(8,12);		
		GetComponent<Rigidbody2D>().velocity = transform.up * Predkosc;
		
       
		if(timer >=Czasz_zycia)
		 MonoBehaviour.Destroy(gameObject);
	}
}
