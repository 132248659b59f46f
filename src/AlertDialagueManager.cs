/*
 * Yes closes the box, restores time and loads the main menu behind a loading overlay.
 */
using UnityEngine;

public class AlertDialagueManager : MonoBehaviour {
	
	public GameObject Alertbox;
	
	public void OnYesClick() {
		Destroy(Alertbox);
		Time.timeScale = 1;
		
		Instantiate(Resources.Load("Menus/LoadingMenu"));
		
		ControllerScript.LoadMenuScene();
	}

	public void OnNoClick() {
		Destroy(Alertbox);
	}
	
}
