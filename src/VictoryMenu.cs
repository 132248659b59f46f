/*
 * Runs the level-complete screen. Start marks the current level complete on the levels map and
 * lights the stars. Next loads gameplay for the following level, or after level 30 goes back to
 * the menu scene. Play and replay load their scenes at normal time.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class VictoryMenu  : MonoBehaviour {
	
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;

	public UILabel scorelabel;
	int score;
	// Use this for initialization
	void Start () 
	{
		// The score is fixed at 1000 and then parsed back, so all three stars are always lit.
		scorelabel.text = "1000";
		LevelsMap.CompleteLevel(GameManager.levelno);

		score = int.Parse(scorelabel.text);
		star1.enabled = false;
		star2.enabled = false;
		star3.enabled = false;

		// Any score above 500 lights all three stars; otherwise all stay hidden.
		if(score > 500)
		{
				star1.enabled = true;
				star2.enabled = true;
				star3.enabled = true;
		}
	}

	public void OnNextButtonClick()
	{
		if(GameManager.levelno == 30)
		{
			Instantiate(Resources.Load("Menus/LoadingMenu"));
			ControllerScript.LoadMenuScene();
			Time.timeScale =1;
		}else
		{
			GameManager.levelno++;
			ControllerScript.LoadGamePlayScene();
			Time.timeScale = 1;		
		}
	}

	public void OnPlayButtonClick()
	{
		Instantiate(Resources.Load("Menus/LoadingMenu"));
		ControllerScript.LoadMenuScene();
		Time.timeScale = 1;
	}

	public void OnReplayButtonClick()
	{
		ControllerScript.LoadGamePlayScene();
		Time.timeScale = 1;
	}

	public void OnCrossButtonClick()
	{
		Debug.Log ("Quitting");
	}
}
