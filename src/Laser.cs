/*
 * Drives a 2D laser emitter in one of two modes, chosen by Brama. In the default mode, Update runs
 * a repeating timer. Once the timer passes timeBetweenBullets, Shoot fires the beam every frame.
 * Once it passes timeBetweenBullets plus ShootTime, DisableEffects hides the beam and the timer
 * restarts. In Brama mode, BRAMA draws a steady beam to DrugiLaser each frame and deals no damage.
 * OFF stops both modes, and nothing in this class sets Off back.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	private PlayerHealth PlayerHealth;
	public bool instantKill;
	public GameObject spawanie;
	public GameObject Wylot_laser;
	private Transform Spawanie;


	/// <summary>
	/// Damage passed to TakeDmg on every frame the beam touches an object tagged Astro, so one
	/// firing window can deal it several times.
	/// </summary>
	public int uszkodzenia = 20;							
	public float timeBetweenBullets = 1f;					
	public float ShootTime = 0.2f;							
	public int range = 100;			


	[Header("Brama")]
	[Space(10)]
	public bool Brama;
	public GameObject DrugiLaser;
	public GameObject Wylot_brama;
	private Transform myTransform;
	private Transform BramaTransform;

	
	private float timer;									
	private Ray2D shootRay; 									
	private RaycastHit2D shootHit;							
	private int shootableMask;								
	private ParticleSystem gunParticles;					
	private LineRenderer gunLine;							
	private AudioSource gunAudio;							
	private Light gunLight;
	private GameObject Astro;

	private bool Off = false;

	public bool fire;


	void Awake ()
	{
		Spawanie = spawanie.transform;

		shootableMask = LayerMask.GetMask ("Default");
		
		myTransform = transform;
		gunLine = GetComponent <LineRenderer> ();
		
		// BramaTransform stays null without DrugiLaser, and BRAMA reads it every frame, so Brama
		// mode needs DrugiLaser set.
		if (DrugiLaser != null) {
			BramaTransform = DrugiLaser.transform;
		}
	}

	void Start () {

		PlayerHealth = Astro_m.Astro_O.GetComponent<PlayerHealth>();
	
	}


	void Update () {

		if (!Brama) {

			if (!Off) {

				timer += Time.deltaTime;
				
				if(timer >= timeBetweenBullets) {
					fire = true;
				}
				
				if(fire)
				{
					Shoot ();
				}
				
				// With the defaults 1 and 0.2, the beam shows from 1 s to 1.2 s, then the cycle
				// restarts at 0.
				if(timer >= timeBetweenBullets + ShootTime)
				{
					DisableEffects ();
					timer = 0;
				}
                
			}

		} else {

			BRAMA();
		}
	}


	public void DisableEffects ()	{
		gunLine.enabled = false;
		
		spawanie.SetActive (false);
		Wylot_laser.SetActive(false);

		fire = false;
		
		if (Brama) {

			Wylot_brama.SetActive(false);

		}

	}

	public void OFF()	{


		Off = true;

		spawanie.SetActive (false);
		Wylot_laser.SetActive(false);
		gunLine.enabled = false;

		if (Brama) {
		
			Wylot_brama.SetActive(false);		
		}
	}
	
	void Shoot () {

		gunLine.enabled = true;
		gunLine.SetPosition (0, transform.position);

		shootRay.origin = transform.position;
		shootRay.direction = transform.right;

		shootHit = Physics2D.Raycast(transform.position, shootRay.direction, range, 2049);

		// On a miss the beam runs range units along transform.right, 100 by default, and the
		// impact object is hidden.
		if (shootHit.collider == null) {
			gunLine.SetPosition (1, shootRay.origin + (shootRay.direction * range));
			spawanie.SetActive(false);

		}

		if (shootHit.collider != null) {

			if(shootHit.collider.CompareTag ("Astro")) {

				if(!instantKill)
				{
					PlayerHealth.TakeDmg (uszkodzenia);
				}
				else
				{

					PlayerHealth.gameover = true;
					             
				}

			}
			
			// Any hit, not only the player, ends the beam at the hit point and moves spawanie
			// there.
			gunLine.SetPosition (1, shootHit.point);
			spawanie.SetActive (true);
			Wylot_laser.SetActive(true);
			spawanie.transform.position = shootHit.point;
			
		}

        
    }

	void BRAMA()
	{
		if (!Off) {
						
						gunLine.enabled = true;
						gunLine.SetPosition (0, transform.position);
						
						shootRay.origin = transform.position;
						
						
						shootHit = Physics2D.Linecast (transform.position, BramaTransform.position, 1 << shootableMask);
						
						
						
						gunLine.SetPosition (1, BramaTransform.position);
						Wylot_laser.SetActive (true);
						Wylot_brama.SetActive (true);
						Wylot_brama.transform.position = BramaTransform.position;
				}
	}
	
}
