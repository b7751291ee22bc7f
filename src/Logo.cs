/*
 * While Astro_m.Logo is false, shows the logo for two seconds and then reverses the Black fade;
 * Disable_Logo swaps logo for Menu only after that wait, or at once when Astro_m.Logo is already
 * true.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {

	public GameObject	Black;
	public GameObject	logo;
	public GameObject	Menu;
	private bool active;

	void Start()
	{
		if (!Astro_m.Logo) {
			logo.SetActive (true);
			active = true;
			StartCoroutine (Wait());
		}

		if(Astro_m.Logo){Disable_Logo();}
	}

	IEnumerator  Wait () {
		yield return new WaitForSeconds(2);
		active = false;
		Black.GetComponent<TweenAlpha>().PlayReverse();
		StopCoroutine(Wait());
		
	}

	public void Disable_Logo(){

		if (!active) {

			logo.SetActive(false);
			Menu.SetActive (true);
		}
	}

}
