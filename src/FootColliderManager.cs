/*
 * Handles a foot hitting an obstacle: any trigger except level, goal, ball or another foot
 * disables every Foot-tagged collider, marks the player dead, plays the death sound and animation
 * and spawns a hit effect above the obstacle. Two seconds later time is paused and the failed menu
 * opens. While isGameOver is false, Update keeps resetting the countdown to 3.
 */
using UnityEngine;

public class FootColliderManager : MonoBehaviour {
	PlayerAnimation playerAnimation;
	Animator playerAnimator;
	GameObject[] footCollider;
	float elapseTime = 3;
	
	void Start () {
		playerAnimation = transform.root.gameObject.GetComponent<PlayerAnimation>();
		playerAnimator = transform.root.gameObject.GetComponent<Animator>();
		// Collected once at start, so feet created later are not switched by the enable and
		// disable loops.
		footCollider = GameObject.FindGameObjectsWithTag("Foot");
	}
	
	void disableColliders(){
		foreach(GameObject foot in footCollider){
			foot.GetComponent<Collider>().enabled = false;
		}
	}
	
	void enableColliders(){
		foreach(GameObject foot in footCollider){
			foot.GetComponent<Collider>().enabled = true;
		}
	}
	
	// After LevelFailed.resumeGame the feet collide again once elapseTime has run down.
	void Update(){
		if(!LevelFailed.isGameOver)
			elapseTime = 3;
		else if((elapseTime -= Time.deltaTime) <= 0){
			LevelFailed.isGameOver = false;
			enableColliders();
		}
	}
	
	void OnTriggerEnter(Collider collision){
		
		if(collision.gameObject.tag == "Level" || collision.gameObject.tag == "Goal" || collision.gameObject.tag == "Ball" || collision.gameObject.name == "LeftFoot" || collision.gameObject.name == "RightFoot")
			return;
		
		
		elapseTime = 3;
		disableColliders();
		
		GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>().hideAllTutorialMenus();
		transform.root.gameObject.GetComponent<PlayerRunScript>().isdead = true;
		transform.root.gameObject.GetComponent<PlayerRunScript>().playSound(transform.root.gameObject.GetComponent<PlayerRunScript>().deathSound);
		
		GameObject hurdleHit = (GameObject) Instantiate(Resources.Load("Effects/HurdleHit2"));
		
		hurdleHit.transform.position = new Vector3(collision.gameObject.transform.position.x,collision.gameObject.transform.position.y + 1f,collision.gameObject.transform.position.z);
		
		HudManager.isGameStart = false;
		playerAnimation.TurnOnAnimation("Death");
		
		
		
		// Invoke follows scaled time, giving the death animation two seconds before the pause.
		Invoke("instantiate",2f);
		
	}
	
	void instantiate() {
		
		Time.timeScale = 0;
		
		// Skipped when a loss menu already exists, so repeated hits open only one menu.
		if(GameObject.FindGameObjectWithTag("lossMenu") == null)
			Instantiate( Resources.Load("Menus/LevelFailedMenu"));
	}
	
	
}
