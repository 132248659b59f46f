/*
 * Bridges game code to native functions linked into the app: the component requests local player
 * authentication when it wakes, and static wrappers log each request and pass their arguments
 * unchanged to the matching native call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class GameCenterManagerScript : MonoBehaviour {
	
	[DllImport("__Internal")]
	private static extern void _authenticateLocalPlayer();
	[DllImport("__Internal")]
	private static extern void _submitScoreToLeaderBoard(string leaderboard_id, int score);
	
	[DllImport("__Internal")]
	private static extern void _unlockAchievement(string achievement_id);
	[DllImport("__Internal")]
	private static extern void _displayAchievements();
	[DllImport("__Internal")]
	private static extern void _displayLeaderBoard(string leaderBoard_id);
	
	/// <summary>
	/// Runs before Start, so authentication is requested as soon as the object loads; the static
	/// wrappers call the native functions directly and need no instance.
	/// </summary>
	void Awake() {
		_authenticateLocalPlayer();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public static void SubmitScoreToLeaderBoard(string leaderboard_id, int score) {
		Debug.Log ("SubmitScoreToLeaderBoard");
		_submitScoreToLeaderBoard(leaderboard_id, score);
	}
	
	public static void UnlockAchievement(string achievement_id) {
		Debug.Log ("UnlockAchievement");
		_unlockAchievement(achievement_id);
	}
	
	public static void DisplayLeaderBoard(string id) {
		Debug.Log ("DisplayLeaderBoard");
		_displayLeaderBoard(id);
	}
	
	public static void DisplayAchievements() {
		Debug.Log ("DisplayAchievements");
		_displayAchievements();
	}
	
}
