/*
 * Launcher that, every Czas_wystrzalu seconds, plays the Wystrzal clip and spawns the rakieta
 * prefab at its position with upward velocity 10, as long as the clip is set and the player's
 * health does not report game over.
 */
using UnityEngine;

public class Rocket_Ludzik : MonoBehaviour {
	public float Czas_wystrzalu;
	float timer = 0;
	public AudioClip Wystrzal;
	GameObject Astro;
	Transform Astro_t;
	Quaternion rotation;
	public Rigidbody2D rakieta;
	bool gameover; 
	PlayerHealth PlayerHealth;
	// Use this for initialization
	void Start () {
		
		Astro = Astro_m.Astro_O;
		Astro_t = Astro.transform;	
		this.PlayerHealth = Astro_m.Astro_O.GetComponent<PlayerHealth>();
	}
	void Odpalenie(){		
		if(Wystrzal !=null){
		gameover = PlayerHealth.gameover;
		if(!gameover) {
		GetComponent<AudioSource>().PlayOneShot(Wystrzal);
		Vector2 position = (Vector2)transform.position; 
		Rigidbody2D instance = Instantiate (rakieta, position , rotation) as Rigidbody2D; 
		instance.velocity = Vector2.up * 10;
		}
		}
	}
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;		
		if(timer >=Czas_wystrzalu){
			
			 Odpalenie();
             
			// The timer resets whether or not a rocket was fired, so the interval keeps counting
			// during game over.
			timer = 0.0f;			
		}
	}
}
