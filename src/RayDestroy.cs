using UnityEngine;

public class RayDestroy : MonoBehaviour {

	RaycastHit hit;
	TutorialManager tutorialMenu;

	void Start () 
	{
	}

	void checkForTurorial()
	{
			if( tutorialMenu.isPlayingTutorial)
			{
			}else
			gameObject.SetActive(false);
	}
	/// <summary>
	/// Deletes anything hit more than 5 units ahead along this object's forward ray, out to 500
	/// units, unless its root is the main camera or is tagged "Player".
	/// </summary>
	void FixedUpdate()
	{
		RaycastHit hit1;
		if (Physics.Raycast (transform.position, transform.TransformDirection(Vector3.forward) ,out  hit1,500))
		{
			Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) *hit1.distance, Color.yellow);

			if(hit1.distance >5 && hit1.collider.transform.root.gameObject != Camera.main.gameObject && hit1.collider.transform.root.gameObject.tag != "Player")
			{
				Debug.Log("destroying: " + hit1.collider.name);
				Destroy(hit1.collider.gameObject);
			}
		}
	}
}
