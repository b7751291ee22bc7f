/*
 * Opens the credits panel with scale and position tweens on click and reverses them on Close.
 */
using UnityEngine;

public class Menu_Credits : MonoBehaviour {
	
	public GameObject UI_CREDITS;
	public GameObject Close;
	public GameObject Tween;
	
	private bool Active = false;

	
	void Start () {
		UIEventListener.Get(Close).onClick = onButtonExit;
	}	
	
	void OnClick(){
		
		UI_CREDITS.SetActive(true);
		Tween.GetComponent<TweenScale>().PlayForward();
		Tween.GetComponent<TweenScale>().enabled = true;
		Tween.GetComponent<TweenPosition>().PlayForward();
		Tween.GetComponent<TweenPosition>().enabled = true;
		Active = true;
	}
	
	void onButtonExit(GameObject sender) {
		
		Tween.GetComponent<TweenScale>().PlayReverse();
		Tween.GetComponent<TweenPosition>().PlayReverse();
		
		Active = false;
		
	}
	
	/// <summary>
	/// Hides the panel only after onButtonExit has cleared Active, so a call while the credits are
	/// open does nothing.
	/// </summary>
	public void Ui_Quit_Close() {
		
		if(!Active) {
			
			UI_CREDITS.SetActive(false);
			
		}
	}
}
