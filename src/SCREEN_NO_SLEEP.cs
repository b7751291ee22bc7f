using UnityEngine;

public class SCREEN_NO_SLEEP : MonoBehaviour {
	void Start () {
		// Set once at start and kept until something else changes Screen.sleepTimeout.
		Screen.sleepTimeout = SleepTimeout.NeverSleep; //ekran nie może zgasnąć z powodu nieaktywności urządzenia
	}
	
	void Update () {
	
	}
}
