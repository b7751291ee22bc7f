/*
 * Plays the assigned clip once through this object's AudioSource when Play is called.
 */
using UnityEngine;

public class Sound_koszyk : MonoBehaviour {

	public AudioClip Sound;
	private GameObject sound;


	void Start () 
	{
	
	}

	public void Play()
	{
		if (Sound != null)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (Sound);
		}
	}
}
