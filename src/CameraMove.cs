/*
 * Locks the camera's z to the tagged Player's z plus 8 each frame, keeping its own x and y.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	PlayerRunScript speed;
	
	void Start () {
		speed = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRunScript>();
		transform.position = new Vector3(transform.position.x, transform.position.y, speed.gameObject.transform.position.z +8);
	}
	
	void Update () {
		
		// Lerp with t = 1 returns the target itself, so the camera snaps rather than eases.
		transform.position = Vector3.Lerp( transform.position, new Vector3(transform.position.x, transform.position.y, speed.gameObject.transform.position.z+8), 1f );
		
	}
}
