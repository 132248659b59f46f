/*
 * Keeps one menu manager alive across scene loads and plays looping background music. Awake stores
 * the first instance in the static instance and destroys any later copy. Start then loads the
 * saved team, opens team selection when none is stored, and starts the music if sound is on.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MenuManager : MonoBehaviour {
	public AudioClip backgroundSound;
	private static MenuManager mInstance = null;
	
	public static MenuManager instance
	{
		get 
		{
			return mInstance;
		}
	}
		// Use this for initialization
	public void Awake() 
	{
		 if (mInstance == null)
         {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
         } else
         {
            Debug.Log("DESTROY");
            Destroy(gameObject);
         }    
	}

	void Start () 
	{
		GameConstants.loadMySelectedTeam();
		if(GameConstants.mySelectedTeam == string.Empty)
			Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		playSound();
	}

	public void playSound()
	{
		if( ControllerScript.isSoundOn())
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = backgroundSound;
			GetComponent<AudioSource>().Play();
		}
	}

	public void stopSound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
