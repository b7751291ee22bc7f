using UnityEngine;

public class Przycisk : MonoBehaviour {
	 Laser OFF;
	public GameObject Off;
	void Awake () {
		OFF = Off.GetComponent<Laser>();
	}
	/// <summary>
	/// Any trigger entry by an Astro-tagged object switches the linked laser off.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Astro")){
			OFF.OFF();
		}	}
}
