/*
 * Moves an opposing runner toward the player: while the game runs and the player is within 10
 * units, it runs along negative z at speed units per second; otherwise it stands idle. Above y =
 * 1.04 it first drops while moving toward positive z at 2.25 times that speed. Touching a LeftFoot
 * or RightFoot object plays its death animation and stops it.
 */
using UnityEngine;

public class HurdlePlayerRunScript : MonoBehaviour {
	
	Animator playerAnimator ;

	Transform player;

	PlayerAnimation playerAnimation;
	
	private bool isdead;
	GameObject lossMenu;
	public int speed = 4;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		isdead = false;
		playerAnimation = gameObject.GetComponent<PlayerAnimation>();
        playerAnimator = this.GetComponent<Animator>();
	}
	
	void instantiate() {
		Time.timeScale = 0;
	}
	
	void OnTriggerEnter (Collider collision)
	{
		if(collision.gameObject.name == "LeftFoot" || collision.gameObject.name == "RightFoot")
		{
			playerAnimation.TurnOnAnimation("Death");
			isdead = true;
		}
	}
	
	void RunPlayer(){
		
		playerAnimation.TurnOnAnimation("Run");
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-Time.deltaTime*speed);
	}
	
	void Update() 
	{
		
		float distance = Vector3.Distance(gameObject.transform.position, player.position);
		
		if(transform.position.y >= 1.04f)
			transform.position = new Vector3(transform.position.x,transform.position.y-(Time.deltaTime*speed*2.25f),transform.position.z+(Time.deltaTime*speed*2.25f));	
		else if(!isdead && HudManager.isGameStart && distance < 10)
		{
			RunPlayer();
		}
		else
		{
			playerAnimation.TurnOffAnimation("Run");
			playerAnimation.TurnOnAnimation("Idle");
			
		}
	}
}
