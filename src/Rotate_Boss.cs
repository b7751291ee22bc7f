/*
 * Keyboard, on-screen buttons or tilt push this object's Rigidbody2D sideways with a constant 20
 * upward component, without turning a planet or flipping the sprite. The button callbacks set lewo
 * and prawo, which FixedUpdate reads each physics step.
 */
using UnityEngine;

public class Rotate_Boss : MonoBehaviour {
	public bool Keyboard;
	public bool TouchControl;
	public bool Accelerometr;
	Touch touch;
	public bool lewo,prawo,pressedl,pressedp;
	GameObject Lewo,Prawo;
	void Awake(){
		Lewo = GameObject.Find("Button_Lewo"); 
		Prawo = GameObject.Find("Button_Prawo"); 
	}
	// Use this for initialization
	void Start () {
	UIEventListener.Get(Lewo).onPress = onButtonLewo;
	UIEventListener.Get(Prawo).onPress = onButtonPrawo;
		// The buttons are hidden unless touch control is enabled.
		if(!TouchControl){
			Lewo.SetActiveRecursively(false);
			Prawo.SetActiveRecursively(false);
		}
	}
	void FixedUpdate () {		
		if(Keyboard){  
			if(Input.GetKey("a")){						
					GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));												
			}
			else if(Input.GetKey("d")){
					GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));										
			} 				
		}		
		if(TouchControl){
			if(prawo){
					GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));														
			}
			else if(lewo){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));										
			}
		}
		else if(Accelerometr){
					 Vector3 acceleration = Vector3.zero;
        			acceleration.x = Input.acceleration.x *120;														
					GetComponent<Rigidbody2D>().AddForce(new Vector2(acceleration.x,20));				
				}
	}
	/// <summary>
	/// Press callbacks keep lewo and prawo true only while the button is held.
	/// </summary>
	void onButtonLewo(GameObject sender, bool pressedl){
		lewo = pressedl;
	}
	void onButtonPrawo(GameObject sender, bool pressedp){
		prawo = pressedp;
	}
}
