/*
 * Handles the pause menu's buttons. Resume restores normal time and removes the menu's whole root,
 * replay reloads gameplay, and settings opens an alert dialog. The sound button only flips its
 * sprite name between ON and OFF.
 */
using UnityEngine;

public class PausedMenuManager  : MonoBehaviour {
	
	public UISprite Soundbutton;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void OnPlayButtonClick()
	{
		Time.timeScale =1;
	Destroy((gameObject.transform.root).gameObject);
	}

	public void OnSettingButtonClick()
	{	Instantiate(Resources.Load("Menus/AlertDialague"));
	}

	public void OnReplayButtonClick()
	{
		ControllerScript.LoadGamePlayScene();
		Time.timeScale =1;
	}

	public void OnCrossButtonClick()
	{
		Debug.Log ("Quitting");
	}

	public void OnSoundButtonClick()
	{
		if(Soundbutton.spriteName =="ON")
		{	
			Soundbutton.spriteName ="OFF";
		}else if(Soundbutton.spriteName =="OFF")
		{
			
			Soundbutton.spriteName ="ON";
			Debug.Log(Soundbutton.spriteName);
		}
	}
}
