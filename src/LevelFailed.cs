/*
 * Level-failed menu buttons: replay reloads the match, quit returns to the menu, and resume
 * continues the run.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {

	public static bool isGameOver = false;
	void Awake(){
		
		isGameOver = false;
	}
	
	void Start () {
	
	}
	
	public void OnReplayButtonClick(){
		ControllerScript.LoadGamePlayScene();
		Time.timeScale = 1;
	}
	
	public void OnQuitButtonClick(){
		Instantiate(Resources.Load("Menus/LoadingMenu"));
		ControllerScript.LoadMenuScene();
	}
	
	/// <summary>
	/// Moves the player 6 units back along z, clears death and restarts play; setting isGameOver
	/// starts FootColliderManager's countdown before the feet collide again.
	/// </summary>
	public void resumeGame(){
		Time.timeScale = 1;
		isGameOver = true;
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x,GameObject.FindGameObjectWithTag("Player").transform.position.y,GameObject.FindGameObjectWithTag("Player").transform.position.z-6);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>().TurnOffAnimation("Death");
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRunScript>().isdead = false;
		
		HudManager.isGameStart = true;

		Destroy(transform.root.gameObject);
	}
	
}
