/*
 * Drives the match HUD: the play button unfreezes time and sets the shared isGameStart flag, press
 * and release turn a vertical swipe into a field rotation plus a jump, and Update maps the
 * player's z onto the progress slider. During a tutorial only the gestures TutorialManager
 * currently allows are accepted, and each one is acknowledged and cleared so it fires once.
 */
using UnityEngine;

public class HudManager : MonoBehaviour {
	
	public static bool isGameStart = false;
	public UISlider progressbar;
	private GameManager gmInstance;
	private float TotalDistance;
	private float Finalposition;
	private float PlayerPosition;
	private PlayerRunScript playerInstance;
	public GameObject HudPlayButton;
	private Vector3 Initial_position;
	private Vector3 Final_position;
	public GameObject manIcon;
	private TutorialManager tutorialMenu;
	public UILabel levelNumber;
	void Start () {
		
	
		
		TotalDistance =  GameObject.FindGameObjectWithTag("Level").transform.lossyScale.x;
		
		// This is the same half-length GameManager uses when placing the paths.
		Finalposition = TotalDistance/2.0f;
		
		levelNumber.text = "Level: "+GameManager.levelno;
		
		isGameStart = false;
		
		tutorialMenu = GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>();
		playerInstance = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRunScript>();
		gmInstance = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OnPress(){
		
			if(isGameStart){
				Initial_position = Input.mousePosition;
				
				
			}
	}
	
	public void OnRelease(){
				
		if(tutorialMenu.isPlayingTutorial){
			if(isGameStart){
				
				Final_position = Input.mousePosition;
				
				if(Final_position.y > Initial_position.y && tutorialMenu.hasRotateLeft ){
					gmInstance.RotateFieldLeft();
					playerInstance.JumpPlayer();
					tutorialMenu.OkRotateLeftButton();
					tutorialMenu.hasRotateLeft = false;
	
					
				}
				else if(Final_position.y < Initial_position.y && tutorialMenu.hasRotateRight ){
					gmInstance.RotateFieldRight();
					playerInstance.JumpPlayer();
					tutorialMenu.OkRotateRightButton();
					tutorialMenu.hasRotateRight = false;
					
				}
				else if(Final_position.x == Initial_position.x && tutorialMenu.hasJumped ){
					playerInstance.JumpPlayer();
					tutorialMenu.OkJumpButton();
					tutorialMenu.hasJumped = false;
					
				}
				
				// Both points are reset, so a release with no recorded press compares against
				// zero.
				Final_position = Initial_position = Vector3.zero;
			}
			
		}
		else{
			if(isGameStart){
				
				Final_position = Input.mousePosition;
				
				// A vertical drag of more than 10 pixels rotates; every release jumps, swipe or
				// not.
				if(Final_position.y > Initial_position.y+10){
					gmInstance.RotateFieldLeft();
				}
				else if(Final_position.y < Initial_position.y-10){
					gmInstance.RotateFieldRight();
				}
				
				Final_position = Initial_position = Vector3.zero;
				playerInstance.JumpPlayer();
			}
		}
	}
	
	
	public void OnPauseClick(){
		Time.timeScale = 0;
		Instantiate(Resources.Load("Menus/PausedMenu"));
	}
	
	public void OnPlayClick(){
		
		playerInstance = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRunScript>();
		gmInstance = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
       
        Time.timeScale = 1;
		isGameStart = true;
		HudPlayButton.SetActive(false);
	}
	
	
	void Update() {
		
		if(playerInstance!= null)
		{
			if(Time.timeScale == 1 && !playerInstance.isdead)
			{
				
				PlayerPosition = playerInstance.gameObject.transform.position.z;
				
				// With a level scale of 100, Finalposition is 50: a player at z = 0 shows 0.5 and
				// at z = 50 shows 1.
				progressbar.value = (PlayerPosition       + Finalposition)/TotalDistance;
	
				manIcon.transform.position = new Vector3(manIcon.transform.position.x,manIcon.transform.position.y,manIcon.transform.position.z);
			}
			
		}
	}
}
