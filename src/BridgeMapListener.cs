/*
 * Connects the level map's static events to gameplay: the chosen or reached level number goes into
 * GameManager.levelno before the gameplay scene loads, and the back button swaps this hierarchy
 * for the main menu.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class BridgeMapListener : MonoBehaviour {

	public int SelectedLevelNumber;

	// Use this for initialization
	void Start () {

		// Loads the menu manager from Resources only when none is tagged in the scene, so
		// re-entering does not add a second one.
		if (GameObject.FindGameObjectWithTag ("MenuManager") == null) {
			Instantiate (Resources.Load ("Menus/MenuManager"));
		} 
	}


	// Update is called once per frame
	void Update () {
	
	}

	public void OnEnable() 
	{
		LevelsMap.LevelSelected += OnLevelSelected;
		LevelsMap.LevelReached += OnLevelReached;
	}

	public void OnDisable() 
	{
		// The events are static, so unsubscribing keeps them from calling this component after it
		// is disabled.
		LevelsMap.LevelSelected -= OnLevelSelected;
		LevelsMap.LevelReached -= OnLevelReached;
	}


	void loadPlayScene () {
		ControllerScript.LoadGamePlayScene ();
	}

	void OnLevelSelected(object sender, LevelReachedEventArgs e)
	{

		// A selection starts play only when confirmation is enabled; otherwise this handler does
		// nothing.
		if (LevelsMap.GetIsConfirmationEnabled())
		{
			SelectedLevelNumber = e.Number;
			GameManager.levelno =  e.Number;
			ControllerScript.LoadGamePlayScene ();

		}
	}

	void OnLevelReached(object sender, LevelReachedEventArgs e)
	{
		GameManager.levelno =  e.Number;
		ControllerScript.LoadGamePlayScene ();

	}


	public void OnBackButtonClick()
	{
		Instantiate (Resources.Load ("Menus/MainMenu"));
		// Removes the whole root hierarchy, not just this object, once the main menu exists.
		Destroy (gameObject.transform.root.gameObject);
	}

}
