/*
 * Rating prompt: exit removes the whole dialog, and OK opens the store rating page from
 * GameConstants.
 */
using UnityEngine;

public class GiveStarDialogManager : MonoBehaviour {
	
	
	public GameObject[] stars;
	private int starNumber;
	void Start () {
		for(int i=0;i<stars.Length;i++){
		}
	}
	
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col){
		print(col.gameObject.name);
	}
	
	
	public void starButtonClicked(GameObject buttonClicked){
	}
	
	public void exitButtonClicked(){
		// Destroys the root object, not just this component's object.
		Destroy(transform.root.gameObject);
	}
	
	public void okClicked(){
		Application.OpenURL(GameConstants.androidRateUsURL);
	}
}
