/*
 * Runs the settings screen. Start puts the saved team's flag on the sprite and its button states,
 * and sets the sound sprite from the sound setting. The sound button flips the sprite and the
 * setting together, the team button swaps this menu for team selection, and the cross closes the
 * whole menu.
 */
using UnityEngine;

public class SettingsMenu  : MonoBehaviour {
	
	public UISprite Soundbutton;
	public UISprite ReplayButton;
	public UISprite flagName;
	// Use this for initialization
	void Start () 
	{
		GameConstants.loadMySelectedTeam();
		flagName.spriteName = GameConstants.mySelectedTeam;
		flagName.GetComponent<UIButton>().normalSprite = GameConstants.mySelectedTeam;
		flagName.GetComponent<UIButton>().hoverSprite = GameConstants.mySelectedTeam;
		if(ControllerScript.isSoundOn())
		{
			Soundbutton.spriteName = "ON";
		}else
		{
			Soundbutton.spriteName  = "OFF";
		}
	}

	public void OnSoundButtonClick()
	{
		// Sprite names other than ON and OFF leave both the sprite and the setting unchanged.
		if(Soundbutton.spriteName == "ON")
		{	
			ControllerScript.toggleSoundOnOff(false);
			Soundbutton.spriteName = "OFF";
		}else if(Soundbutton.spriteName == "OFF")
		{
			Soundbutton.spriteName = "ON";
			ControllerScript.toggleSoundOnOff(true);
			Debug.Log(Soundbutton.spriteName);
		}
	}

	public void OnCrossButtonClick()
	{
		Destroy((gameObject.transform.root).gameObject);
		Debug.Log ("Quitting");
	}

	public void OnTeamSelectClick()
	{
		Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		Destroy((gameObject.transform.root).gameObject);
	}

	public void OnReplayButtonClick()
	{
		// Changes only this button's own sprite name.
		if(ReplayButton.spriteName == "ON")
		{	
			ReplayButton.spriteName = "OFF";
		}else if(ReplayButton.spriteName == "OFF")
		{
			ReplayButton.spriteName = "ON";
			Debug.Log(ReplayButton.spriteName );
		}
	}
}
