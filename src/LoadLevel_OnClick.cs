/*
 * On click, broadcasts End and loads levelName, unless Disable is set or the name is empty.
 */
using UnityEngine;

public class LoadLevel_OnClick : MonoBehaviour
{
	public string levelName;
    public bool Disable;
	
	void OnClick()
	{      
        if (!Disable && !string.IsNullOrEmpty(levelName)){ 
            NGUITools.Broadcast("End");
            Application.LoadLevel(levelName);
        }
	}   


}
