using UnityEngine;

/// <summary>
/// On the hero "Astro". Awake fills the static references the other scripts read, before any of
/// their Starts. Logo is not touched here, so it survives scene loads.
/// </summary>
public class Astro_m : MonoBehaviour {

	public static GameObject Astro_O;
	public static Transform Astro_T;
	public static bool Logo;
	public static GameObject Level;
	public static GameObject K_k;
	public static GameObject K_g;
	public static GameObject Koszyk_K;
	public static GameObject Koszyk_O;
	public static GameObject UI_Gui;
	public static int swiat;	// N kamery "Camera_swiat_N" w scenie

	void Awake () {
		Astro_O = gameObject;
		Astro_T = transform;
		Level = GameObject.Find("Level");
		K_k = GameObject.Find("K_k");
		K_g = GameObject.Find("K_g");
		Koszyk_K = GameObject.Find("Koszyk_K");
		Koszyk_O = GameObject.Find("Koszyk_O");
		UI_Gui = GameObject.Find("UI GUI");

		for(int i = 1; i <= LockLevel.worlds; i ++)
		{
			if(GameObject.Find("Camera_swiat_"+i) != null) swiat = i;
		}
	}
}
