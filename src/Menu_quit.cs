/*
 * Opens the quit dialog with a rotation tween on click; Yes quits the application and No plays the
 * tween back.
 */
using UnityEngine;

public class Menu_quit : MonoBehaviour {
	
	public GameObject UI_QUIT;
	public GameObject Yes;
	public GameObject No;
	public GameObject Tween;
	
	
	private bool Active = false;
	
	
	void Start () {
		UIEventListener.Get(Yes).onClick = onButtonYes;
		UIEventListener.Get(No).onClick = onButtonNo;
	}	
	
	void OnClick(){
		
		UI_QUIT.SetActive(true);
		Tween.GetComponent<TweenRotation>().PlayForward();
		Tween.GetComponent<TweenRotation>().enabled = true;
		Active = true;
	}
	
	void onButtonYes(GameObject sender) {
		
		Application.Quit();
	}
	void onButtonNo(GameObject sender) {
		
		Tween.GetComponent<TweenRotation>().PlayReverse();
		Active = false;
	}
	
	/// <summary>
	/// Hides the dialog only once No has cleared Active; while the dialog is open the call does
	/// nothing.
	/// </summary>
	public void Ui_Quit_Close() {
		
		if(!Active) {
			
			UI_QUIT.SetActive(false);
			
		}
	}
}
