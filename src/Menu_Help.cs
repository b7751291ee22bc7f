using UnityEngine;

public class Menu_Help : MonoBehaviour {
	
	public GameObject UI_Help;
	public GameObject Close;
	public GameObject Next;
	public GameObject Tween;
	
	public GameObject[] HelpScreen;
	
	private int size;
	private bool Active = false;
	private int i = 0;
	
	
	void Start () {
		UIEventListener.Get(Close).onClick = onButtonExit;
		UIEventListener.Get(Next).onClick = onButtonNext;

		size = HelpScreen.Length;
	}	
	
	void OnClick(){
		
		UI_Help.SetActive(true);
		Tween.GetComponent<TweenScale>().PlayForward();
		Tween.GetComponent<TweenScale>().enabled = true;
		Tween.GetComponent<TweenPosition>().PlayForward();
		Tween.GetComponent<TweenPosition>().enabled = true;
		Active = true;
		Next.SetActive(true);
		Close.SetActive(false);
		// Shows the current page and hides the last one; i is reset to 0 only by Close.
		HelpScreen[i].SetActive (true);
		HelpScreen[(size-1)].SetActive(false);
	}
	
	void onButtonExit(GameObject sender) {
		
		Tween.GetComponent<TweenScale>().PlayReverse();
		Tween.GetComponent<TweenPosition>().PlayReverse();
		i = 0;
		Active = false;
		
	}
	void onButtonNext(GameObject sender) {
		
		i = i + 1;

		// With size 3, Next moves i to 1 and then 2; with a single page i reaches size and no
		// page changes.
		if(i< size){

			HelpScreen[i].SetActive (true);
			HelpScreen[(i-1)].SetActive(false);
		}

		// Next is swapped for Close on the last page, index size-1.
		if(i >= size -1){
		
			Next.SetActive(false);
			Close.SetActive(true);

		}
		
		// Cleared after every page change, so Ui_Quit_Close can hide the panel mid-help.
		Active = false;
		
	}

	public void Ui_Quit_Close() {
		
		if(!Active) {
			
			UI_Help.SetActive(false);
			
		}
	}
}
