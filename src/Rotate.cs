/*
 * Player controls from keyboard, on-screen buttons or tilt. While rotate is true it spins the
 * parent planet about z, with Vobecne as an angular speed raised by Przyspieszenie, capped at
 * MaxSpeed and decaying to zero without input. While rotate is false it pushes the Rigidbody2D
 * sideways and flips its x scale, mirrored when the Jetpack reports gravity. Button callbacks set
 * lewo and prawo for FixedUpdate to read.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public bool rotate = true;	
	public float MaxSpeed;
	public float Vobecne;
	public float Przyspieszenie;
	public GameObject Planet;
	public bool Keyboard;
	public bool TouchControl;
	public bool Accelerometr;
	Touch touch;
	public bool lewo,prawo,pressedl,pressedp;
	GameObject Lewo,Prawo;
	bool gravity;
	void Awake(){
		Lewo = GameObject.Find("Button_Lewo"); 
		Prawo = GameObject.Find("Button_Prawo"); 
	}
	// Use this for initialization
	void Start () {
	UIEventListener.Get(Lewo).onPress = onButtonLewo;
	UIEventListener.Get(Prawo).onPress = onButtonPrawo;
		// The buttons are hidden unless touch control is on; their listeners stay attached either
		// way.
		if(!TouchControl){
			Lewo.SetActiveRecursively(false);
			Prawo.SetActiveRecursively(false);
		}
	}
	void FixedUpdate () {
		gravity = GetComponent<Jetpack>().gravity;
		Planet = GetComponent<Planet_Ray_Distance>().parent_planet;
		// Nothing moves, in either mode, until Planet_Ray_Distance reports a parent planet.
		if(Planet == null) return;	
		if(rotate){
			if(Keyboard){  
				if(Input.GetKey("a")){				
					Vobecne -= Przyspieszenie*Time.deltaTime;
					// The planet turns by the speed before clamping, so the step that crosses
					// MaxSpeed is slightly faster than the cap.
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					if(Vobecne < -MaxSpeed){
						Vobecne = -MaxSpeed;				
					}	
				}
				else if(Input.GetKey("d")){
					Vobecne += Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);	
					if(Vobecne > MaxSpeed){
						Vobecne = MaxSpeed;				
					}		
				}												
				else{
					// With no key held the speed decays toward zero and snaps to 0 inside ±0.05;
					// Przyspieszenie 100 at a 0.02 s step removes 2 per step.
					if(Vobecne > 0){
					Vobecne -= Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					if(Vobecne < 0.05f && Vobecne > -0.05f){
						Vobecne = 0;						
						}		
					}
					if(Vobecne < 0){
					Vobecne += Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					if(Vobecne < 0.05f && Vobecne > -0.05f){
						Vobecne = 0;						
						}		
					}						
				}
			} 		
			// This block runs after the keyboard one, so with both enabled each changes Vobecne in
			// the same step; prawo lowers it like the a key, lewo raises it like d.
			if(TouchControl){
				if(prawo){
					Vobecne -= Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					if(Vobecne < -MaxSpeed){
						Vobecne = -MaxSpeed;				
					}	
				}
				else if(lewo){
					Vobecne += Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);	
					if(Vobecne > MaxSpeed){
						Vobecne = MaxSpeed;				
					}		
				}
				else {
					if(Vobecne > 0){
					Vobecne -= Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					// The snap window is ±0.01 when decaying from positive speed and ±0.1 from
					// negative speed.
					if(Vobecne < 0.01f && Vobecne > -0.01f){
						Vobecne = 0;						
						}		
					}
					if(Vobecne < 0){
					Vobecne += Przyspieszenie*Time.deltaTime;
					Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
					if(Vobecne < 0.1f && Vobecne > -0.1f){
						Vobecne = 0;						
						}		
					}
				}	
			} 
			 
			else if(Accelerometr)
			{
				Vector3 acceleration = Vector3.zero;
        		acceleration.x = Input.acceleration.x *1500;						
				Vobecne = acceleration.x*Time.deltaTime;
				Planet.transform.Rotate(0,0,Vobecne*Time.deltaTime);
				if(Vobecne < -MaxSpeed){
						Vobecne = -MaxSpeed;				
					}	
					if(Vobecne > MaxSpeed){
						Vobecne = MaxSpeed;				
					}	
			}											
		}
		if(!rotate){
			 if(Keyboard){  
			 	if(Input.GetKey("a")){		
					// Each direction applies a fixed force with 20 upward and flips x scale to
					// face the push; with gravity set the flip is reversed.
					if(!gravity){
					GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));														
					transform.localScale = new Vector3(-2f,2f,2f);
					}
					if(gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));												
						transform.localScale = new Vector3(2f,2f,2f);
					}						
				}
				else if(Input.GetKey("d")){
					if(!gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));
						transform.localScale = new Vector3(2f,2f,2f);
					}
					if(gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));
						transform.localScale = new Vector3(-2f,2f,2f);
					}							
				} 				
			}		
			if(TouchControl){
				if(prawo){
					if(!gravity){
					GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));														
					transform.localScale = new Vector3(-2f,2f,2f);
					}
					if(gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(100,20));												
						transform.localScale = new Vector3(2f,2f,2f);
					}						
				}
				else if(lewo){
					if(!gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));
						transform.localScale = new Vector3(2f,2f,2f);
					}
					if(gravity){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,20));
						transform.localScale = new Vector3(-2f,2f,2f);
					}							
				}
			}
			else if(Accelerometr){
					 Vector3 acceleration = Vector3.zero;
        			// Tilt scaled by 120 becomes the horizontal force, alongside the same 20
        			// upward push as the keys.
        			acceleration.x = Input.acceleration.x *120;														
					GetComponent<Rigidbody2D>().AddForce(new Vector2(acceleration.x,20));				
			}
		}
	}
	/// <summary>
	/// The UIEventListener press callback passes true on press and false on release, so lewo stays
	/// set only while the button is held.
	/// </summary>
	void onButtonLewo(GameObject sender, bool pressedl){
		lewo = pressedl;
	}
	void onButtonPrawo(GameObject sender, bool pressedp){
		prawo = pressedp;
	}
}
