/*
 * Builds the match field: Awake loads Levels/Level-<levelno>, places the goal path past its far
 * end and the start path before its near end, and gives all three the same random field texture.
 * Start freezes time until play begins, removes any leftover MenuManager object and loops a
 * background clip when sound is on. The rotate methods tween the field 90 degrees about x over 0.5
 * seconds.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	GameObject Level;
	GameObject Goal;
	public GameObject goalPath;
	public GameObject initialPath;
	public static int levelno;
	public AudioClip[] backgroundSound;
    float rotationX=0.00f;
	void Awake()
    {
		// The integer Random.Range excludes its maximum, so this picks 1 or 2.
		int fieldSetection = Random.Range(1,3);
		
		Level = Instantiate(Resources.Load("Levels/Level-" +levelno)) as GameObject;
		
		// Half the level's x scale serves as its half-length along z: scale 100 puts the goal path
		// at z = 60 and the start path at z = -54.
		goalPath.transform.position = new Vector3(goalPath.transform.position.x,goalPath.transform.position.y,(Level.transform.lossyScale.x/2f)+10 );
		initialPath.transform.position = new Vector3(initialPath.transform.position.x,initialPath.transform.position.y,-((Level.transform.lossyScale.x/2f)+4 ));
		
		Level.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/field_"+fieldSetection) as Texture2D;
		goalPath.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/field_"+fieldSetection) as Texture2D;
		initialPath.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/field_"+fieldSetection) as Texture2D;
		

    }
	
	void Start () {
		
		// Time stays frozen until HudManager.OnPlayClick sets timeScale back to 1.
		Time.timeScale = 0;
		if(GameObject.FindGameObjectWithTag("MenuManager")!= null)
			  Destroy(GameObject.FindGameObjectWithTag("MenuManager"));
		
		//---Background Sound.
		if(ControllerScript.isSoundOn()){
			// Picks index 0 or 1, so backgroundSound needs at least two clips.
			int playBackgroundSound = Random.Range(0,2);
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = backgroundSound[playBackgroundSound];
			GetComponent<AudioSource>().Play();
		}
	}
	
	void Update () {
	
	}
	
	//for rotate
    public void RotateFieldRight()
    {
        iTween.RotateAdd( Level, new Vector3(90,0,0),0.5f);
    }
    public void RotateFieldLeft()
    {
        iTween.RotateAdd(Level, new Vector3(-90, 0, 0), 0.5f);
    }
	void OnGUIss(){
		
		if(GUI.Button(new Rect(0,Screen.height-25,Screen.width,30),"swipe right")){
			RotateFieldRight();
		}
		
        if (GUI.Button(new Rect(5, Screen.height - 80, Screen.width, 20), "swipe Left"))
       {
			RotateFieldLeft();
		}
	}	
}
