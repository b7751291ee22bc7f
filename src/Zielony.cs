/*
 * Drives a 2D ground enemy that walks along kierunek and hugs Teren-layer terrain by a downward
 * ray. It stops to attack when it can see the player within atackdistance on the side it faces.
 * Zwrot triggers turn it around, and with Czekanie set it alternates between walking and sleeping
 * on timers. Its state lives both in the Walk, Idle and Atack fields and in Animator bools, with
 * speed 0 while it stands still.
 */
using UnityEngine;
using System.Collections;

public class Zielony : MonoBehaviour {
	//Deklaracja zmiennych ogólnych
	public float atackdistance;
	private Transform myTransform;
	private float curDir;
	private Vector3 cNormal;
	public bool Kierunek;
	public bool K;
	
	//Deklaracja zmiennych podstawy Ai
	private Vector3 Astro;
	private GameObject Astro_O;
	private Animator Enemy;	
	private float speed;
	public float predkosc;
	private Puppet2D_GlobalControl Flip;		
	private float distance;
	public float time;
	
	//Czekanie
	[Header("Czekanie")]
	[Space(10)]
	public bool Czekanie;
	public float Czas_zasypiania;
	public bool Czy_sam_sie_budzi;
	public float Czas_pobudki;

	//Debug
	[Header("Debug")]
	[Space(10)]
	public bool Walk = true;
	public bool Idle;
	public bool Atack;
	public bool Czeka;

	public float raydistance;
	public Vector2 kierunek;
	private Vector2 curNormal = Vector3.up;	
	public float smooth = 1.0F;
	public float wysokosc = .02f;
	//Koniec.

	public float Odleglosc_od_Astro_obudzenie = 2.0f;
	
	//Koniec.
	

	//Funckja wywo³ywane na samym pocz¹tku
	void Start () {
		myTransform = transform;		
		Astro_O = Astro_m.Astro_O;		
		Enemy = GetComponent<Animator>();
		Flip = GetComponent<Puppet2D_GlobalControl>();
		
		
		// Kierunek true means facing right with the puppet unflipped, and false means facing left
		// and flipped.
		if(!Kierunek)
		{			 
			kierunek = new Vector3(-1,0,0); 
			Flip.flip = true;		
		}
		else if(Kierunek){		
			kierunek = new Vector3(1,0,0);
			Flip.flip = false;
		}
	}
	//Koniec.

	void OnTriggerEnter2D(Collider2D other) {
		
		
		
		if(other.CompareTag("Zwrot")){			
			Kierunek = !Kierunek;	
			Enemy.SetBool("Walk", false);
			Enemy.SetBool("Idle",true);
			// Only the turn to the right starts Ai_Zielony, while a turn to the left sets Idle in
			// the Animator but leaves speed unchanged.
			if(!Kierunek)
			{			 
				kierunek = new Vector3(-1,0,0); 
				Flip.flip = true;
				
			}
			else if(Kierunek){
				
				kierunek = new Vector3(1,0,0);
				Flip.flip = false;
				StartCoroutine(Ai_Zielony());
			}
		}
	}
	/// <summary>
	/// Stands still for one second, then walks on at predkosc.
	/// </summary>
	IEnumerator Ai_Zielony(){
		Walk = false;
		Idle = true;
		Atack = false;
		speed = 0;
		yield return new WaitForSeconds(1f);
		speed = predkosc;
		Walk = true;
		Idle = false;
		Atack = false;
		Enemy.SetBool ("Idle", false);
		Enemy.SetBool ("Walk", true);
		StopCoroutine (Ai_Zielony ());
		
		
	}

	
	// Update is called once per frame
	void Update () {

		time+=Time.deltaTime;

		if (Czekanie == true) {

			// raydistance stays 0 until a line-of-sight check has measured it, so 0 is excluded as
			// no reading yet.
			if(raydistance < Odleglosc_od_Astro_obudzenie && raydistance != 0 && Czeka){
			
				Czeka = false;
				time = 0;
				Enemy.SetBool ("Idle", false);
				Enemy.SetBool ("Walk", true);	
				speed = predkosc;
				Walk = true;
				Idle = false;
				Atack = false;
			}

			// time is shared with the attack code, which resets it to 0, so attacking also
			// postpones falling asleep.
			if(!Czeka && time>Czas_zasypiania)
			{
				Czeka = true;
				time = 0;
				Enemy.SetBool("Idle", true);
				Enemy.SetBool ("Walk", false);	
				speed = 0;
				Walk = false;
				Idle = true;
				Atack = false;
			}

			if(Czeka && time>Czas_pobudki)
			{
				Czeka = false;
				time = 0;
				Enemy.SetBool ("Idle", false);
				Enemy.SetBool ("Walk", true);	
				speed = predkosc;
				Walk = true;
				Idle = false;
				Atack = false;
			}
		
		}
		//Gdzie znajduje siê Astro
			Astro = Astro_O.transform.position;		
			//Koniec
		
			cNormal = myTransform.TransformDirection(-Vector2.up);
		
			RaycastHit2D hit = Physics2D.Raycast(myTransform.position, cNormal, 5f,1<<LayerMask.NameToLayer("Teren"));
		if (hit.collider != null) {
			// smooth times deltaTime is the step per frame, so the normal eases toward the surface
			// instead of snapping.
			curNormal = Vector2.Lerp (curNormal, hit.normal, smooth * Time.deltaTime);

			distance = Vector3.Distance(myTransform.position, hit.point);
			// Holds height within 0.01 of wysokosc: with 0.02 it sinks above 0.03 and rises below
			// 0.01, at one unit per second.
			if(distance > wysokosc + .01f) {
				myTransform.Translate(-Vector2.up * Time.deltaTime);
			}if(distance < wysokosc - .01f) {
				myTransform.Translate(Vector2.up * Time.deltaTime);
			}

		}


		
		RaycastHit2D hita = Physics2D.Linecast(myTransform.position, Astro, 1<<LayerMask.NameToLayer("Teren"));
		// A null collider means no Teren lies between enemy and player, so the player is visible.
		if(hita.collider == null)
		{
			
			//Odleg³oœæ od Astro
			raydistance = Vector2.Distance(myTransform.position, Astro);
			//Koniec

			
			float angle = Vector3.Angle(myTransform.right, Astro - myTransform.position);


			// Vector3.Angle is 0 to 180, so under 90 means the player is ahead of local right
			// while facing right. Exactly 90 matches neither test.
			if(Mathf.Abs(angle) < 90  && Kierunek && raydistance < atackdistance)
			{
				speed = 0;
				Walk = false;
				Idle = false;
				Atack = true;
				Enemy.SetBool("Walk", false);
				Enemy.SetBool("Idle", false);
				Enemy.SetBool ("Atack", true);	
				time = 0;

			}
			if(Mathf.Abs(angle) > 90 && raydistance < atackdistance  && !Kierunek)
			{
				speed = 0;
				//bool
				Walk = false;
				Idle = false;
				Atack = true;
				//bool
				Enemy.SetBool("Walk", false);
				Enemy.SetBool("Idle", false);
				Enemy.SetBool ("Atack", true);	
				time = 0;
			}
			
			if(raydistance > atackdistance && !Idle)
			{
				Enemy.SetBool ("Atack", false);
				Enemy.SetBool ("Walk", true);	
				speed = predkosc;
			}
			
		}else{
			if(!Idle)
			{
			Enemy.SetBool ("Atack", false);
			Enemy.SetBool ("Walk", true);	
			speed = predkosc;
			}
		}

		
		// Rotation is replaced outright from the smoothed normal, so the local-space Translate
		// below follows the slope.
		Quaternion rotation = Quaternion.FromToRotation(Vector2.up, curNormal);
		myTransform.rotation = rotation;
		
		//Przemieszczanie siê w tym kierunku
		myTransform.Translate(kierunek * speed * Time.deltaTime);
			
	}
}
