/*
 * Tracks the player's health, shows it on the HealthBar slider and runs the death sequence. Enemy
 * contacts deal uszkodzenia and knock the body back, while hazards call TakeDmg. Both paths share
 * lastHitTime, so any hit within repeatDamagePeriod seconds of the last one is ignored. Touching
 * an End trigger, or being hit again with no health left, sets gameover. Update then hides and
 * freezes the player once and shows the Game Over object after two seconds.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public float health = 100f;
    public float repeatDamagePeriod = 2f;
    public float odrzucenie = 10;
    private Vector3 bla = new Vector3(0, 0, 0);
    public int uszkodzenia = 10;

    public AudioClip[] DamageAudio;

    private float lastHitTime;
    private Vector3 healthScale;
    private UISlider _slider;
    private GameObject GameOver;
    public AudioClip GameOver_Sound;
    public GameObject Krew;
    public GameObject Death;
    public Vector2 krewpos;
    private float endTimer;
    private bool death;

    public bool gameover;
    private bool GameOver_Sound_bool;
    private UI_GUI UI;

    void Awake()
    {
        _slider = GameObject.Find("HealthBar").GetComponent<UISlider>();
        GameOver = GameObject.Find("UI GUI").GetComponent<UI_GUI>().Game_Over;
        
        UI = GameObject.Find("UI GUI").GetComponent<UI_GUI>();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            // The blood effect moves to the first contact point on every Enemy collision, even
            // when the cooldown blocks the damage.
            Krew.transform.position = col.contacts[0].point;
            Krew.SetActive(true);
            if (Time.time > lastHitTime + repeatDamagePeriod)
            {
                // Reaching zero health does not end the game by itself; the next hit after the
                // cooldown sets gameover. Example: at health 10 with uszkodzenia 10, one hit
                // leaves 0, and a later hit starts the death sequence.
                if (health > 0f)
                {
                    TakeDamage(col.transform);
                    lastHitTime = Time.time;
                }
                else
                    gameover = true;
            }

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "End")
        {

            gameover = true;
        }
    }

    void Update()
    {
        if (gameover)
        {
            endTimer += Time.deltaTime;

            // The death flag makes this block run only once, while endTimer keeps counting on
            // every frame.
            if (!death)
            {
                Death.transform.position = transform.position;
                Death.transform.eulerAngles = new Vector3(0f, 0f, 0f);

                Death.SetActive(true);

                health = 0;
                UpdateHealthBar();

                if (GameOver_Sound != null && !GameOver_Sound_bool)
                {
                    GetComponent<AudioSource>().PlayOneShot(GameOver_Sound);
                    GameOver_Sound_bool = true;
                }
                Astro_m.Astro_O.GetComponent<Jetpack>().enabled = false;
                Astro_m.Astro_O.GetComponent<Rotate>().enabled = false;
                Astro_m.Astro_O.GetComponent<Rigidbody2D>().isKinematic = true;
                Astro_m.Astro_O.GetComponent<SpriteRenderer>().enabled = false;
                if(Astro_m.Astro_O.GetComponent<Jetpack>().Gasienice != null)
                Astro_m.Astro_O.GetComponent<Jetpack>().Gasienice.active = false;
                Astro_m.Astro_O.GetComponent<Jetpack>().Odrzutnik.active = false;
                Astro_m.Astro_O.GetComponent<Jetpack>().Skafander.active = false;
                death = true;
            }
            if (endTimer >= 2)
            {
                GameOver.active = true;
            }
        }
    }

    /// <summary>
    /// This only changes the knockback multiplier used by later TakeDamage calls; it deals no
    /// damage itself.
    /// </summary>
    public void TakeOdrzucenie(int Explosion_odrzut)
    {
        odrzucenie = Explosion_odrzut;
    }

    public void TakeDmg(int uszkodzenia)
    {
        if (Time.time > lastHitTime + repeatDamagePeriod)
        {
            if (health > 0f)
            {
                health -= uszkodzenia;
                UpdateHealthBar();
                UI.Serce();

                if (DamageAudio != null)
                {
                    int n = Random.Range(0, DamageAudio.Length);

                    GetComponent<AudioSource>().PlayOneShot(DamageAudio[n]);
                }
                lastHitTime = Time.time;
            }
            else
                gameover = true;
        }
    }

    public void TakeDamage(Transform enemy)
    {
        // Adding Vector3.up * 5 tilts the push upward. For example, an enemy 2 units to the left
        // gives a direction of (2, 5, 0), which is then multiplied by odrzucenie.
        Vector3 hitDirection = transform.position - enemy.transform.position + Vector3.up * 5;

        GetComponent<Rigidbody2D>().AddForce(hitDirection * odrzucenie);

        health -= uszkodzenia;
        UpdateHealthBar();

        UI.Serce();

        if (DamageAudio != null)
        {
            int n = Random.Range(0, DamageAudio.Length);

            GetComponent<AudioSource>().PlayOneShot(DamageAudio[n]);
        }
    }

    public void UpdateHealthBar()
    {
        // The bar shows health as a fraction of 100, so health 100 fills it and health 35 shows
        // 0.35.
        _slider.value = health / (100);
    }
}
