using UnityEngine;

/// <summary>
/// On a fuel can (tag "Fuel"). Unlock_Level calls Fuel when the hero touches it.
/// </summary>
public class Karnister : MonoBehaviour {

	public void Fuel () {
		Astro_m.UI_Gui.GetComponent<UI_GUI>().Paliwo();
		Destroy(gameObject);
	}
}
