/*
 * Shows tutorial prompts when a forward ray meets hurdles. Start finds the tutorial manager and,
 * one second later, disables this object unless a tutorial is playing. On each physics step, a hit
 * nearer than 7 units on a collider whose name starts with "Hur" opens the matching dialog once.
 */
using UnityEngine;

public class RaycasterScript : MonoBehaviour {

	RaycastHit hit;
	TutorialManager tutorialMenu;
	void Start () 
	{
		tutorialMenu = GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>();
		Invoke("checkForTurorial",1);
	}

	void checkForTurorial()
	{
			if( tutorialMenu.isPlayingTutorial)
			{
			}else
			gameObject.SetActive(false);
	}
	void FixedUpdate()
	{
		RaycastHit hit1;
		if (Physics.Raycast (transform.position, transform.TransformDirection(Vector3.forward) ,out hit1, Mathf.Infinity))
		{
			Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) *hit1.distance, Color.yellow);

			if(hit1.distance <7 && tutorialMenu.isPlayingTutorial)
			{
				string hurdleName = hit1.collider.name.Substring(0,3);

				if(hurdleName == "Hur")
				{
					if(hit1.collider.name == "HurdleBarrier")
					{
						if(!tutorialMenu.RotateRightDialog)
						tutorialMenu.showRotateRightDialog();
					}else if(hit1.collider.name == "HurdleFence")
					{
						if(!tutorialMenu.RotateLeftDialog)
						tutorialMenu.showRotateLeftDialog();
					}else
					{
						// Any other hurdle asks for a jump only within 2 units.
						if(hit1.distance <2 && !tutorialMenu.JumpedDialog)
						{
							tutorialMenu.showJumpDialog();
						}
					}
				}
			}
		}
	}
}
