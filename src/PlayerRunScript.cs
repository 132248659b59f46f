/*
 * Moves the player along the level's z axis, switches run animations as progress grows, and ends
 * the level with a kick. Start reads the level's x scale as its length and places the player one
 * unit past the start. Each Update moves the player while the game is started and the player is
 * alive. Near the end it hides the controls and levels the level's rotation, and at the end it
 * starts the win coroutine once.
 */
using UnityEngine;
using System;
using System.Collections;


public class PlayerRunScript : MonoBehaviour {

	public int speed;
	Animator playerAnimator;
	
	/// <summary>
	/// Half of totalLevelLength; the code treats the level as running from z = -levelLength to z =
	/// +levelLength.
	/// </summary>
	private float levelLength;
	private float totalLevelLength;
	GameObject hudBody;
	GameObject Level;
	bool check = true;

	public AudioClip jumpSound;
	public AudioClip deathSound;
	public AudioClip goalSound;
	
	int jumpHash;
	int stateHash;
	
	PlayerAnimation playerAnimation;
	public bool isdead;
	
	void Start () 
	{
		isdead = false;

		speed =4;
		playerAnimation = gameObject.GetComponent<PlayerAnimation>();
		playerAnimator = GetComponent<Animator>();
		jumpHash = Animator.StringToHash("Base Layer.Jump");

		// get level data
		Level = GameObject.FindGameObjectWithTag("Level");
		totalLevelLength = GameObject.FindGameObjectWithTag("Level").transform.lossyScale.x;
		levelLength = totalLevelLength / 2;

		// setpos player at the begining of level
		transform.position = new Vector3(0f, transform.position.y, -levelLength + 1);

		// find hud
		hudBody = GameObject.FindGameObjectWithTag("UserControls");
	}

	void instantiate()
	{
		Time.timeScale = 0f;
		Instantiate(Resources.Load("Menus/LevelFailedMenu"));
	}
	
	/// <summary>
	/// Picks the run phase from the progress (z + levelLength) / totalLevelLength. With a length of
	/// 30, below z = -9 the player moves at speed/1.5; up to progress 0.666 (about z = 5) at speed;
	/// up to progress 1 at speed * 1.35. Past the far end no branch matches, so the player stops
	/// moving.
	/// </summary>
	void RunPlayer()
	{
		if (transform.position.z < -levelLength + 6)
		{
			playerAnimation.TurnOnAnimation("Run");
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Time.deltaTime * (speed / 1.5f));
		}
		else if (((transform.position.z + levelLength) / totalLevelLength) <= 0.666f)
		{
			playerAnimation.TurnOffAnimation("Run");
			playerAnimation.TurnOnAnimation("NormalRun");                 
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Time.deltaTime * speed);
		}
		else if (((transform.position.z + levelLength) / totalLevelLength) <= 1f)
		{
			playerAnimation.TurnOffAnimation("NormalRun");
			playerAnimation.TurnOnAnimation("FastRun");                   
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Time.deltaTime * speed * 1.35f);
		}
	}

	public void JumpPlayer()
	{
		playerAnimation.TurnOnAnimation("Jump");
		playSound(jumpSound);
		// Calls stopJump by name 0.7 s later to clear the Jump flag, so renaming stopJump breaks
		// this.
		Invoke("stopJump",0.7f);
	}

	public void stopJump()
	{
		playerAnimation.TurnOffAnimation("Jump");
	}

	public void playSound(AudioClip clipName)
	{
		if(ControllerScript.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(clipName);
		}
	}

	/// <summary>
	/// Picks 1 to 4. After 0.4 s it pushes the ball up by 1.2 times that value, and after another
	/// 0.6 s it plays a victory animation: 1 and 2 each have their own, and 3 and 4 share Victory2.
	/// It holds that for 1 s, then turns on Idle.
	/// </summary>
	IEnumerator  kick()
	{
		    check = false;
			int randomVictoryAnimation = UnityEngine.Random.Range(1,5);
	       
			yield return new WaitForSeconds (0.4f);
			GameObject.FindGameObjectWithTag ("Ball").GetComponent<Rigidbody>().AddForce (0, 1.2f*randomVictoryAnimation , 10, ForceMode.Impulse);
			string victoryAnimation = string.Empty;

			yield return new WaitForSeconds (0.6f);

			if(randomVictoryAnimation == 1)
			{	
				victoryAnimation = "Victory";	
			}else if(randomVictoryAnimation ==2)
			{	
				victoryAnimation = "Victory1";
			}else
			{
				victoryAnimation = "Victory2";
			}
			playSound(goalSound);
			playerAnimation.TurnOnAnimation(victoryAnimation);
			yield return new WaitForSeconds (1f);
			playerAnimation.TurnOffAnimation(victoryAnimation);
	    	playerAnimation.TurnOnAnimation("Idle");
		}


	void Update () 
	{
		// check is cleared inside kick, which keeps this branch from starting the coroutine again.
		if (levelLength <= transform.position.z && check)
		{
				HudManager.isGameStart = false;
				playerAnimation.TurnOnAnimation ("Kick");
				// level won
				StartCoroutine (kick ());
		}

		if(levelLength<= transform.position.z + 8)
		{
			hudBody.SetActive(false);

			// reset level rotation
			if(Level.transform.rotation.x !=0)
			{
				if (levelLength <= transform.position.z + 3.0f)
				{
					 iTween.RotateTo(Level,iTween.Hash("x",0,"Time",0.01f));
				}
			}
		}
		if(!isdead && HudManager.isGameStart)
		{
			RunPlayer();
		}
	}
}
