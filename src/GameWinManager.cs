/*
 * When the ball enters this trigger, spawns a goal effect just above it, then a rain effect at the
 * camera's z, turns the goal collider solid and shows the victory menu four seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameWinManager : MonoBehaviour {
	
	void OnTriggerEnter (Collider collision){
		
		if(collision.gameObject.tag == "Ball"){
			
			
			
			GameObject goalHit = (GameObject) Instantiate(Resources.Load("Effects/GoalHit"));
			
			goalHit.transform.position = new Vector3(collision.gameObject.transform.position.x,collision.gameObject.transform.position.y + 0.3f,collision.gameObject.transform.position.z);
			
			StartCoroutine(showVictoryMenu());
		}
		
	}
	
	
	
	IEnumerator showVictoryMenu(){
		
		GameObject effects = (GameObject) Instantiate(Resources.Load("Effects/Rain Effect"));
		effects.transform.position = new Vector3(effects.transform.position.x,effects.transform.position.y,Camera.main.transform.position.z);
		gameObject.GetComponent<BoxCollider>().isTrigger = false;
		// WaitForSeconds follows scaled time, so a pause delays the menu.
		yield return new WaitForSeconds(4f);
		Instantiate(Resources.Load("Menus/VictoryMenu"));
	}
	
}
