/*
 * Teleports the object tagged "Astro" from this pad to the paired teleport pad. On entry it makes
 * the player's body kinematic, plays the sound and particle, and flags the destination pad. After
 * one second it moves the player and camera there and restores physics. It then switches the
 * player between flashlight mode and free rotation, depending on latarka. Astro_m.Astro_O and
 * Astro_m.swiat must be set before Start runs.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Teleport : MonoBehaviour {

	private Transform Astro_T;
	private GameObject Astro;
	public GameObject teleport;
	private GameObject Oko;
	private GameObject Camera;
	private GameObject Latarka;
	private GameObject Gasienice;

	public AudioClip teleport_sound;
	public GameObject particle;

	public bool teleported;
	public bool oczko;
	public bool latarka;

	public float Time_Scale;

	private float x;
	private float y;
	private float timer;

	private Tween myS;
	private Vector3 Scale;

	private int swiat;

	void Start () {
		Astro = Astro_m.Astro_O;
		Astro_T = Astro.transform;
		Latarka = Astro.GetComponent<Jetpack>().Latarka;
		Oko = GameObject.Find("Dziura");
		Gasienice = Astro.GetComponent<Jetpack>().Gasienice;
		swiat = Astro_m.swiat;

		// swiat must be 1, 2 or 3; any other value leaves Camera null for Wait.
		switch (swiat)
		{
		case 1:
			Camera = GameObject.Find("Camera_swiat_1");
			break;
		case 2:
			Camera = GameObject.Find("Camera_swiat_2");
			break;
		case 3:
			Camera = GameObject.Find("Camera_swiat_3");
			break;
		}
	}

	void OnTriggerEnter2D (Collider2D other) {

		if (other.CompareTag("Astro"))
		{
			// An arrival on a flagged destination pad only starts a one-second reset of the flag,
			// so the player is not sent straight back.
			if (teleported)
			{
				StartCoroutine("Wait_T");
			}
			if (!teleported)
			{
				Astro.GetComponent<Rigidbody2D>().isKinematic = true;
				if (teleport_sound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(teleport_sound);
				}
				if (particle != null)
				{
					particle.SetActive(true);
				}
				// Flags the destination pad before the player arrives, so its own trigger takes
				// the Wait_T branch instead of teleporting.
				teleport.GetComponent<Teleport>().teleported = true;
				StartCoroutine("Wait");
				if (oczko)
				{
					StartCoroutine("Oczko");
				}
			}
		}
	}

	/// <summary>
	/// Grows the "Dziura" object to 10x at this pad, then to 500x at the destination, each over
	/// Time_Scale seconds, and finally hides it.
	/// </summary>
	IEnumerator Oczko () {
		Oko.GetComponent<Poczatek_dziura>().enabled = false;
		Oko.transform.position = transform.position;
		Scale = new Vector3(10f, 10f, 1f);
		Oko.SetActive(true);
		myS = Oko.transform.DOScale(Scale, Time_Scale).SetEase(Ease.InOutCubic);
		yield return new WaitForSeconds(Time_Scale);

		Scale = new Vector3(500f, 500f, 1f);
		Oko.transform.position = teleport.transform.position;
		myS = Oko.transform.DOScale(Scale, Time_Scale).SetEase(Ease.InOutCubic);
		yield return new WaitForSeconds(Time_Scale);

		myS.Kill(false);
		Oko.SetActive(false);
	}

	IEnumerator Wait () {
		yield return new WaitForSeconds(1f);

		Astro_T.position = teleport.transform.position;
		// The camera keeps its own z, so only its x and y jump to the destination pad.
		Vector3 camera = new Vector3(teleport.transform.position.x, teleport.transform.position.y, Camera.transform.position.z);
		Camera.transform.position = camera;
		Astro.GetComponent<Planet_Ray_Distance>().parent_planet = null;
		// Physics resumes only here, one second after entry, so the player cannot drift while the
		// effect plays.
		Astro.GetComponent<Rigidbody2D>().isKinematic = false;
		if (teleport.GetComponent<Teleport>().particle != null)
		{
			teleport.GetComponent<Teleport>().particle.SetActive(true);
		}

		// Without latarka the tracks and flashlight are switched off and the body may rotate; with
		// it they are switched on and rotation is reset to zero and locked.
		if (!latarka)
		{
			if (Gasienice != null)
			{
				Gasienice.SetActive(false);
			}
			Latarka.SetActive(false);
			Astro.GetComponent<Rotate>().rotate = true;
			Astro.GetComponent<Rigidbody2D>().fixedAngle = false;
			transform.localScale = new Vector3(2f, 2f, 2f);
			Astro.GetComponent<Jetpack>().GasieniceOff();
		}
		if (latarka)
		{
			if (Gasienice != null)
			{
				Gasienice.SetActive(true);
			}
			Latarka.SetActive(true);
			Astro.GetComponent<Rotate>().rotate = false;
			Astro_T.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			Astro.GetComponent<Rigidbody2D>().fixedAngle = true;
			Astro.GetComponent<Jetpack>().GasieniceOn();
		}
		StopCoroutine(Wait());
	}

	IEnumerator Wait_T () {
		yield return new WaitForSeconds(1f);
		teleported = false;
		StopCoroutine(Wait_T());
	}
}
