/*
 * Drives a mine that damages and pushes the player when triggered. It can be set off by touch, or
 * in Update when an unobstructed line to the player is shorter than zasieg. An optional delay
 * (Czas) and an animator state (Rozkladanie) can come before the blast. With Zasieg set, explosion
 * grows a trigger circle, and OnTriggerEnter2D scales damage by distance. Otherwise explosion hits
 * the player at full strength. Both paths hide the mine body, show the effect and destroy the
 * object after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class mine : MonoBehaviour
{
	private Transform mytransform;
	private PlayerHealth PlayerHealth;
	private GameObject Astro;
	public GameObject Mina;
	public bool Aktywacja = false;
	public bool Instant_Kill;
	public int uszkodzenia;
	public int Explosion_odrzut;
	public bool Rozkladanie;
	public GameObject Explosion;
	public AudioClip Explosion_Sound;
	public bool Zasieg;
	public int zasieg;
	public bool Czas;
	public float czas;
	public AudioClip Czas_Sound;
	/// <summary>
	/// Cleared once a detonation starts, so later frames or contacts cannot start another.
	/// </summary>
	private bool czas_b = true;
	public bool naprowadzanie;
	public float Zasieg_nap;
	public float Zwrotnosc = 10.0f;
    public float Predkosc = 10.0f;
	public AudioClip Lot_Sound;
	private bool lot_b = true;
	private float t;
	private Animator Mina1;
	private Ray2D rangeRay;
	private RaycastHit2D rangeHit;
	void Awake () 
	{
		mytransform = transform;
		Mina1 = GetComponent<Animator>();
	}
	void Start () 
	{
	    // Astro and PlayerHealth are read in Start rather than Awake, so the static
	    // Astro_m.Astro_O must already be set when this mine starts.
	    Astro = Astro_m.Astro_O;
		PlayerHealth = Astro_m.Astro_O.GetComponent<PlayerHealth>();
	}
	void OnCollisionEnter2D (Collision2D other)
	{
		if (other.gameObject.CompareTag("Astro") && Aktywacja == true) {
			// The delayed path is guarded by czas_b, but the immediate path below fires on every
			// matching contact.
			if (Czas && czas_b){czas_b = false; StartCoroutine(Czass());}
			if (!Czas){
								if(Rozkladanie == true){rozkladanie();}
								else{explosion();}
										}
								}
	}
	IEnumerator Czass ()
	{
	if (Czas_Sound != null)
    	{GetComponent<AudioSource>().PlayOneShot (Czas_Sound);}
    	// Detonation happens czas seconds after the sound begins, whether or not the player is
    	// still near.
    	yield return new WaitForSeconds(czas);
    	if (Rozkladanie == true){rozkladanie();}
									else{explosion();}
		StopCoroutine("Czass");
	}
	void rozkladanie()
	{
	// Only sets the animator flag; the mine does not explode from this method itself.
	Mina1.SetBool ("rozkladanie", true);
	}
	
	public void explosion()
	{		
		// Kinematic stops physics from moving the mine once it blows.
		GetComponent<Rigidbody2D>().isKinematic = true;
		// In range mode no damage is dealt here; it comes from OnTriggerEnter2D when the growing
		// circle reaches the player.
		if (Zasieg){StartCoroutine(Razeniee());}
		if (!Zasieg){
			PlayerHealth.TakeOdrzucenie(Explosion_odrzut);
			if (Instant_Kill == false)
			{PlayerHealth.TakeDmg(uszkodzenia);}
			if (Instant_Kill == true)
			{PlayerHealth.gameover = true;}
			PlayerHealth.TakeDamage(mytransform);
			Mina.SetActive(false);
			Explosion.SetActive(true);
			if (Explosion_Sound != null)
			{GetComponent<AudioSource>().PlayOneShot (Explosion_Sound);}
			GetComponent<CircleCollider2D>().enabled = false;
			StartCoroutine( Kill() );
		}
	}
	
	IEnumerator Razeniee() 
	{
			// Over 0.2 s the radius goes linearly from 1 to zasieg; for example, at t = 0.1 with
			// zasieg 5 it is 3.
			float t = 0.0f;
			GetComponent<CircleCollider2D>().isTrigger = true;
			while(t < 0.2f)
	    	{
	    	   GetComponent<CircleCollider2D>().radius = Mathf.Lerp(1,zasieg, t/0.2f);
               yield return null;
               t += Time.deltaTime;
	       	}
		// Sets the exact final radius, since the loop can stop short of t = 0.2.
		GetComponent<CircleCollider2D>().radius = zasieg;
		StartCoroutine( Kill() );
		yield break;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag ("Astro"))
		{
			float odist = Vector2.Distance(transform.position, Astro.transform.position);
			
			// Mathf.Lerp clamps procent to 0..1, so the share runs from 100 at the centre down to
			// 0 at or past zasieg. For example, odist 2 and zasieg 4 give 50, so uszkodzenia 20
			// becomes 10.
			var procent = odist / zasieg;
			var fullpercentP = Mathf.Lerp (100, 0, procent); 
			
			
var fullpercentD = fullpercentP * uszkodzenia / 100;

			var fullpercentO = fullpercentP * Explosion_odrzut / 100;
			
			// The scaled values are written back into the fields, so any later hit starts from
			// these reduced numbers.
			uszkodzenia = Mathf.FloorToInt(fullpercentD);
			Explosion_odrzut = Mathf.FloorToInt(fullpercentO);
print(Explosion_odrzut);
print(uszkodzenia);
print(odist);

		    PlayerHealth.TakeOdrzucenie(Explosion_odrzut);
			if (Instant_Kill == false)
			{PlayerHealth.TakeDmg(uszkodzenia);}
			if (Instant_Kill == true)
			{PlayerHealth.gameover = true;}
			PlayerHealth.TakeDamage(mytransform);
			Mina.SetActive(false);
			Explosion.SetActive(true);
			if (Explosion_Sound != null)
			{GetComponent<AudioSource>().PlayOneShot (Explosion_Sound);}
			GetComponent<CircleCollider2D>().enabled = false;
			StartCoroutine( Kill() );
		}
	}
	
	
	void Naprowadzanie()
	{
	Vector3 vectorToTarget = Astro.transform.position - mytransform.position;
	// Atan2 gives the direction to the player in degrees. Slerp then turns toward it by a fraction
	// Zwrotnosc * deltaTime each frame, so a higher Zwrotnosc turns faster.
	float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
    Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
    transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * Zwrotnosc);
	// Speed stays fixed at Predkosc along the mine's current right axis, so the path curves while
	// it turns.
	GetComponent<Rigidbody2D>().velocity = transform.right * Predkosc;
	// lot_b lets the flight sound play only once.
	if (Lot_Sound != null && lot_b)
    {lot_b = false; GetComponent<AudioSource>().PlayOneShot (Lot_Sound);}
	}
	
	
	IEnumerator Kill ()
	{
		yield return new WaitForSeconds (3.0f);
Destroy (this.gameObject);
		StopCoroutine ("Kill");
	}
	
	IEnumerator CheckIfAlive () 
	{
        // Polls every 0.5 s and destroys the mine once the effect and its child particle systems
        // have finished. It stops at once if there is no ParticleSystem.
        ParticleSystem ps = Explosion.GetComponent<ParticleSystem>();
        while (ps != null)
		{
            yield return new WaitForSeconds(0.5f);
            if(!ps.IsAlive(true))
            {
                Destroy (this.gameObject);
                break;
            }
        }
    }
    
    void Update()
    {
    rangeRay.origin = transform.position;
    rangeRay.direction = transform.right;
   	// Layer mask 1 limits the linecast to layer 0, so only colliders there can block or count as
   	// the player.
   	rangeHit = Physics2D.Linecast(mytransform.position, Astro.transform.position, 1);
   
	// distance is measured along the linecast, which here is the straight distance to the first
	// collider hit.
	if (Zasieg == true && Aktywacja == true && rangeHit.collider != null && rangeHit.collider.CompareTag("Astro") && rangeHit.distance < zasieg)
				{				
				// czas_b makes sure the mine goes off only once, with or without delay, although
				// Update runs every frame.
				if (Czas == true && czas_b == true)
				{
				czas_b = false;
				StartCoroutine(Czass());
				}
				
				if (Czas == false && czas_b == true){czas_b = false;
								if(Rozkladanie == true){rozkladanie();}
								else{explosion();}
										}
				}
				
	// Homing uses its own range Zasieg_nap and needs neither Aktywacja nor Zasieg.
	if (naprowadzanie == true && rangeHit.collider != null && rangeHit.collider.CompareTag("Astro") && rangeHit.distance < Zasieg_nap)
				{Naprowadzanie();}
    }

}
