/*
 * Damages the player by uszkodzenia whenever an object tagged Astro collides with this one, and
 * plays PilaSound once if it is set. PlayerHealth.TakeDmg applies its own cooldown, so hits inside
 * that window deal no damage, yet the sound still plays.
 */
using UnityEngine;

public class Pila_dmg : MonoBehaviour {

    private GameObject Astro;
    private Transform Astro_t;
    public AudioClip PilaSound;
    public int uszkodzenia;

    private PlayerHealth PlayerHealth;

    void Start()
    {
        Astro = Astro_m.Astro_O;
        Astro_t = Astro.transform;
        PlayerHealth = Astro_m.Astro_O.GetComponent<PlayerHealth>();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Astro"))
        {
            PlayerHealth.TakeDmg(uszkodzenia);
            if (PilaSound != null)
            {
                GetComponent<AudioSource>().loop = false;
                GetComponent<AudioSource>().PlayOneShot(PilaSound);
            }
        }
    }
}
