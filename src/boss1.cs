/*
 * Runs a boss that follows the player's x at its own height and, on the physics tick, cycles
 * through claw strikes, a projectile volley and a charge. Atack_count counts finished claw
 * strikes, and when it reaches osy a volley runs. Each volley raises Atack_count_2, which at 3
 * switches to the charge until it resets. Flags carry each attack's progress across ticks, so
 * every method does one step per call.
 */
using UnityEngine;
using System.Collections;

public class boss1 : MonoBehaviour {
	public float timer_idle_Atack;
	public GameObject[] Strzypce;
	public AudioClip Atack_Strzypce_sound;

	public int range = 100;
	public Rigidbody2D pocisk;
	public float bosshealth = 100;
	public Vector3 kierunek;
	public AnimationCurve PredkoscChodzenia;
	public float speed;

	private System.Random rand = new System.Random();
	private Quaternion rotation;
	private Transform Astro_t;

	public int uszkodzenia = 20;

	private GameObject Astro;

	public bool teraz_atakuje;
	public bool cofanie_ataku;
	public bool koniec_ataku;

	private Ray2D shootRay;
	private RaycastHit2D shootHit;
	private int shootableMask;

	public float distance_atak_cel;
	public float distance_atak_powrot;
	private int random_atack_number;
	private Vector3 startAtack;
	private Transform mytransform;
	private float osy = 5;
	private bool move = true;
	private bool respos = true;
	private bool Osyy = true;
	public float timer;
	public int wylosowany_atack;
	private Vector3 Astro_x;
	public int Atack_count;
	public int Atack_count_2;
	private float Timer;
	private Vector2 startpos;
	private Vector2 cofpos;
	private Vector2 newpos;
	private PlayerHealth PlayerHealth;
	private Animator Boss1;
	// Use this for initialization
	void Awake () {
		mytransform = transform;	
		Boss1 = GetComponent<Animator> ();
	
	}
	void Start () {
		Astro = Astro_m.Astro_O;						
		Astro_t = Astro.transform;
	

		PlayerHealth = Astro_m.Astro_O.GetComponent <PlayerHealth> ();
	}
	void Atack(){
		if (Atack_count_2 < 3) {


			// While a volley runs, Osyy is false, so neither branch fires until Osy finishes and
			// resets Atack_count.
			if (Atack_count < osy && Osyy) {

				Strzypcee ();
				
			}else if (Atack_count >= osy && Osyy) {

				// Next excludes its upper bound, so the next volley comes after 3 to 7 claw
				// strikes; the first uses the starting 5.
				osy = rand.Next (3, 8);
				Osyy	 = false;
				StartCoroutine(Osy());
			}




		} if (Atack_count_2 >= 3) {
			Szarza ();
		}
	}
	void Strzypcee() {
		if (!teraz_atakuje) {
				// The claw is rerolled once if it equals the last one, so a repeat is less likely
				// but still possible.
				random_atack_number = rand.Next (0, Strzypce.Length);

			if (wylosowany_atack == random_atack_number) {
				
				random_atack_number = rand.Next (0, Strzypce.Length);
			}

			wylosowany_atack =  random_atack_number;
				// The claw's offset from the boss is kept, not its position, so its return point
				// follows the boss as it walks.
				startAtack = Strzypce [random_atack_number].transform.position - mytransform.position;
				// Layer mask 1 is the Default layer only, and the hit point is fixed when the
				// strike starts.
				shootHit = Physics2D.Linecast (mytransform.position, Astro.transform.position, 1);
				teraz_atakuje = true;

				switch (random_atack_number) {
				
				case 0:
					Boss1.SetBool ("Otw_strzyp1", true);
					break;
				case 1:
					Boss1.SetBool ("Otw_strzyp2", true);
					break;
				case 2:
					Boss1.SetBool ("Otw_strzyp3", true);
					break;
				case 3:
					Boss1.SetBool ("Otw_strzyp4", true);
					break;
				
				}
			}
		
			Vector3 Atack_Poz =  startAtack + mytransform.position;
			distance_atak_cel = Vector3.Distance (Strzypce [random_atack_number].transform.position, shootHit.point);
			distance_atak_powrot = Vector3.Distance (Strzypce [random_atack_number].transform.position, Atack_Poz);

			if (cofanie_ataku) {			
				Strzypce [random_atack_number].transform.position = Vector3.MoveTowards (Strzypce [random_atack_number].transform.position, Atack_Poz, 15 * Time.deltaTime);

				// MoveTowards lands exactly on the target once within one step, so this exact zero
				// test is reached.
				if (distance_atak_powrot == 0) {
					
					Koniec_ataku ();
				}
			} 

			if (distance_atak_cel > 0.1  && !cofanie_ataku) {
				Strzypce [random_atack_number].transform.position = Vector3.MoveTowards (Strzypce [random_atack_number].transform.position, shootHit.point, 15 * Time.deltaTime);
			}else if(distance_atak_cel <= 0.1){				
					cofanie_ataku = true;
					switch (random_atack_number) {
						
						case 0:
							Boss1.SetBool ("Otw_strzyp1", false);
							break;
					case 1:
						Boss1.SetBool ("Otw_strzyp2", false);
						break;
					case 2:
						Boss1.SetBool ("Otw_strzyp3", false);
						break;
					case 3:
						Boss1.SetBool ("Otw_strzyp4", false);
						break;
					
					}
				
			}
		
	}

	public void Strzypce_Dmg(){
		PlayerHealth.TakeDmg (uszkodzenia);
	}
	IEnumerator Osy(){
		Boss1.SetBool ("Osy", true);
		yield return new WaitForSeconds (0.5f);
		int i = 0;
		while(i<3) {
			float x = rand.Next (-1, 1);
			Vector2 offset = new Vector2 (Random.Range (-0.5f, 0.5f), Random.Range (-0.5f, 0.5f));
			Vector2 relativePos = Astro_t.position - transform.position;
			rotation = Quaternion.LookRotation (relativePos, Vector3.forward);
			rotation.x = 0;
			rotation.y = 0;
			Vector2 newpos = transform.position;
			Rigidbody2D bulletInstance = Instantiate (pocisk, newpos + offset, rotation) as Rigidbody2D;
			float speed = rand.Next (8, 12);
			// Speed is 8 to 11, straight up in world space regardless of the spawn rotation.
			bulletInstance.velocity = Vector2.up * speed;
			i++;
		}
		yield return new WaitForSeconds (1f);
		Atack_count_2 ++;
		Atack_count = 0;
		

		Boss1.SetBool ("Osy", false);
		Osyy = true;
		StopCoroutine (Osy ());



	}
	void Szarza() {
		if (move) {
			startpos = mytransform.position;
			// The first call stores where to come back to and a retreat point 8 units below.
			cofpos = new Vector2 (mytransform.position.x, mytransform.position.y - 8);
			Boss1.SetBool ("Cof", true);
			move = false;
		}
		mytransform.position = Vector3.MoveTowards (mytransform.position, cofpos, 10*Time.deltaTime);
		Timer += Time.deltaTime;
		// From 1 to 4 seconds, this second MoveTowards runs after the retreat step in the same
		// tick, pulling toward (0, 65) at 50 per second.
		if (Timer >= 1 && Timer < 4) {
			Boss1.SetBool ("Lot", true);
			mytransform.position = Vector3.MoveTowards (mytransform.position, new Vector2 (0, 65), 50*Time.deltaTime);
		}
		if (Timer >= 4 && Timer < 6) {
			// respos makes the jump to y = -50 happen once, and then the boss climbs back to
			// startpos at 22 per second.
			if (respos) {
				newpos = new Vector2 (mytransform.position.x, -50);
				mytransform.position = newpos;
				respos = false;
			}
			mytransform.position = Vector3.MoveTowards (mytransform.position, startpos, 22*Time.deltaTime);
		}if (Timer >= 6) {
			Boss1.SetBool ("Lot", false);
			Boss1.SetBool ("Cof", false);
			move = true;
			respos = true;
			// Clearing Atack_count_2 returns Atack to claw strikes, and move = true resumes
			// walking.
			Atack_count_2 = 0;
			Timer = 0;
		}



	}

	void Koniec_ataku() {
		timer += Time.deltaTime;
		// timer is separate from the charge's Timer; the claw rests timer_idle_Atack seconds
		// before the strike counts.
		if (timer >= timer_idle_Atack) {
			cofanie_ataku = false;
			teraz_atakuje = false;
			timer = 0;
			Atack_count += 1;
		}
	}
	void Move() {
		Vector3 start = mytransform.position;
		mytransform.position = Vector3.MoveTowards (mytransform.position, Astro_x, 5 * Time.deltaTime);
		// kierunek is the start minus the new position, so positive x means the boss stepped left.
		// A zero step leaves both walk bools as they were.
		kierunek = start - mytransform.position;

		// The curve, sampled at this per-tick displacement, sets Animator layer 1's weight.
		speed = PredkoscChodzenia.Evaluate (kierunek.x);

		Boss1.SetLayerWeight (1, speed);


		if (kierunek.x < 0) {

			Boss1.SetBool ("Walk_R", true);
			Boss1.SetBool ("Walk_L", false);
		} if (kierunek.x > 0) {
		
			Boss1.SetBool ("Walk_L", true);
			Boss1.SetBool ("Walk_R", false);
		}
	}
	void FixedUpdate () {

		if (!koniec_ataku) {
			Atack ();

		}
		Astro_x = new Vector3(Astro.transform.position.x,mytransform.position.y,0);

		if (move) {
			Move ();
		}
	}
}
