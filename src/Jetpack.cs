using UnityEngine;

/// <summary>
/// On the hero. While key "w" or the touch button "Button_Jetpack" is held and the tracks are off,
/// it thrusts along the hero's up and shows the flame (Odrzutnik). gravity is set per scene and
/// read by Rotate.
/// </summary>
public class Jetpack : MonoBehaviour {
	public GameObject Latarka;
	public GameObject Gasienice;
	public GameObject Odrzutnik;
	public GameObject Skafander;
	public bool gravity;
	public bool isFlying;
	bool gasienice;
	bool pressed;
	GameObject Button_Jetpack;

	void Awake(){
		Button_Jetpack = GameObject.Find("Button_Jetpack");
	}

	void Start () {
		UIEventListener.Get(Button_Jetpack).onPress = onButtonJetpack;
	}

	void FixedUpdate () {
		isFlying = (Input.GetKey("w") || pressed) && !gasienice;
		if(isFlying){
			GetComponent<Rigidbody2D>().AddForce(transform.up * 100);
		}
		Odrzutnik.SetActive(isFlying);
	}

	// Tryb gasienic: bez ciagu
	public void GasieniceOn(){
		gasienice = true;
	}
	public void GasieniceOff(){
		gasienice = false;
	}

	void onButtonJetpack(GameObject sender, bool pressedj){
		pressed = pressedj;
	}
}
