using UnityEngine;

public class DestroyEffects : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the whole object three seconds after it spawns, so each effect cleans itself up.
		Invoke ("DestroyMe", 3);
	}

	void DestroyMe()
	{
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
