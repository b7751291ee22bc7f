using UnityEngine;

public class ButtonBack : MonoBehaviour {

	public string levelName;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// True only on the press frame, so holding Escape loads once.
		if (Input.GetKeyDown (KeyCode.Escape))
		{	
			Application.LoadLevel(levelName);
		}
	}
}
