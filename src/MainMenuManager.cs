/*
 * Handles the main menu's buttons. Play swaps this whole menu for the map menu at normal time,
 * settings and rate open their dialogs, clearAll wipes every saved preference, and Escape quits.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MainMenuManager  : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Creates the manager prefab only when no object tagged MenuManager exists yet.
		if( GameObject.FindGameObjectWithTag("MenuManager") ==null)
			Instantiate(Resources.Load("Menus/MenuManager"));
	}
	
	public void OnPlayButtonClick()
	{
		Instantiate(Resources.Load("Menus/MapMenu"));
		Destroy((gameObject.transform.root).gameObject);
		Time.timeScale = 1;
	}

	public void OnSettingButtonClick()
	{
		Instantiate(Resources.Load("Menus/SettingMenu"));
		Debug.Log ("Settings");
	}

	public void OnRateButtonClick()
	{
		Instantiate(Resources.Load("Menus/RateUsDialog"));
	}

	public void clearAll()
	{
		PlayerPrefs.DeleteAll();
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape ))
		{
			Application.Quit();
		}
	}

}
