/*
 * Flies a collected item to a basket marker and then removes it. Start stops its position tween,
 * parents it under Level, shows the flash and trail, and caches both basket positions. Update
 * moves "Owoc" items toward K_g and others toward K_k at 200 units per second.
 */
using UnityEngine;

public class ziuum : MonoBehaviour
{

private Vector3 K_k;
private Vector3 K_g;
private float Dist;
public GameObject Level;
public GameObject Blysk;
private GameObject Puls_K;
private GameObject Puls_O;
private UI_GUI UI;

	void Start ()
	{

	Level = Astro_m.Level;
	// Positions are copied once, so markers moved later are not followed.
	K_k = Astro_m.K_k.transform.position;
	K_g = Astro_m.K_g.transform.position;
	
	GetComponent<UI_Dotween_position>().Kill();
	transform.parent = Level.transform;
	Blysk.SetActive(true);
	GetComponent<TrailRenderer>().enabled = true;
	Puls_K = Astro_m.Koszyk_K;
	Puls_O = Astro_m.Koszyk_O;
	UI = Astro_m.UI_Gui.GetComponent<UI_GUI>();
	
	}

	void Update ()
	{
		if (tag == "Owoc")
			{
				transform.position = Vector3.MoveTowards(transform.position, K_g, 200 * Time.deltaTime);

       				Dist = Vector3.Distance(transform.position, K_g); 
          				// Within 0.5 units the basket pulse restarts, its sound plays and the item
          				// is destroyed.
          				if (Dist < 0.5f)
						{
							Puls_O.GetComponent<TweenScale>().ResetToBeginning();
							Puls_O.GetComponent<TweenScale>().enabled = true;
							Puls_O.GetComponent<Sound_koszyk>().Play();
		    				Destroy(gameObject);
             			}
			}
		else
			{
				transform.position = Vector3.MoveTowards(transform.position, K_k, 200 * Time.deltaTime);
			}
		
       				// Only items that are not "Owoc" land at K_k, which calls Wpadniecie_Krysztala.
       				Dist = Vector3.Distance(transform.position, K_k); 
          				// The tag check stops a "Owoc" item that passes K_k from counting as a
          				// crystal.
          				if (Dist < 0.5f && tag != "Owoc")
						{
							Puls_K.GetComponent<TweenScale>().ResetToBeginning();
							Puls_K.GetComponent<TweenScale>().enabled = true;
							UI.Wpadniecie_Krysztala();
							Puls_K.GetComponent<Sound_koszyk>().Play();
              				Destroy(gameObject);
             			}
		
	}

}
