/*
 * Holds match-wide static state plus settings and counters kept in PlayerPrefs, reachable from any
 * scene without an instance. Setters write integer keys and call Save straight away, and each
 * getter supplies its own default when a key is missing: Facebook sharing, EveryPlay, radar and
 * sound read as on, while auto replay, rating, tutorial and stadium unlocks read as off. Scene
 * helpers load the main menu or the match scene, the match scene behind a loading overlay, and the
 * sound toggle also starts or stops music at once.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {
	
	/// <summary>
	/// winningTeam starts as null, unlike the two team fields, which start empty.
	/// </summary>
	public static string team1 = string.Empty, team2 = string.Empty, winningTeam;
	
	public static int rateCount = 1, timeFactor = 1;
	
	public enum DifficultyState {EASY, NORMAL, HARD};
	
	public static bool 
		matchDraw = false, //matchDraw tells if it is a draw between both teams or not
		isTorunament = false , //isTorunament tells if it is tournament mode or not
		isRatesUS = false, // isRatesUS used to check if user has rates us
		isGameEnd = false; //isGameEnd used to check if game is completed or not
	
	public static float smallDist, mediumDist, largeDist, xlargeDist;
	
	public static DifficultyState difficultyState;
	
	public static bool sprintEnabled;
	
	public static bool playerKickEnabled;
	
	public static bool playerPassEnabled;
	
	public static bool playerForceSnatchEnabled;
	
	public static bool playerGoldenShoeEnabled;
    public static string tournamentPlaayingTeam = string.Empty; 
	public static void LoadMenuScene(){
		Application.LoadLevel("MainMenu");
	}
	
	public static void LoadGamePlayScene(){
		Instantiate(Resources.Load("Menus/LoadingMenu"));		
		Application.LoadLevelAsync("SoccerMatch");
	}
	
	/// <summary>
	/// A new 19-element array is built on every call, so a caller may change its copy without
	/// affecting later calls.
	/// </summary>
	public static string[] getArrayOfTeams(){
		
		return new string[]{"England","Brazil","Canada","China","Russia","Germany","India","Italy","Japan","South Korea","North Korea","Mexico","Pakistan","France","Spain","Thailand","Turkey","USA","Poland"};
	}
	
	public static bool isFacebookSharingEnabled(){
		// Any stored value other than 1 counts as off.
		return PlayerPrefs.GetInt("FacebookSharing",1) == 1;
	}
	
	public static void toggleFacebookSharingOnOff(int flag){
		PlayerPrefs.SetInt("FacebookSharing",flag);
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Reads the same key and default as isEveryPlayOn, so the two always agree.
	/// </summary>
	public static bool isEveryPlayOnOffEnabled(){
		return PlayerPrefs.GetInt("EveryPlay",1) == 1;
	}
	
	public static void EveryPlayOnOff(int flag){
		
		PlayerPrefs.SetInt("EveryPlay",flag);
		PlayerPrefs.Save();
	}
	
	public static bool isAutoReplayEnabled(){
		// Defaults to 0, so auto replay stays off until AutoReplayOnOff stores 1.
		return PlayerPrefs.GetInt("AutoReplay",0) == 1;
	}
	
	public static void AutoReplayOnOff(int flag){
		
		PlayerPrefs.SetInt("AutoReplay",flag);
		PlayerPrefs.Save();
	}
	
	public static bool isRadarOn(){
		return 1 == PlayerPrefs.GetInt("radarEnabled",1);
	}
	
	public static void toggleRadarOnOff(bool shouldRadarEnabled){
		
		// Stores exactly 1 or 0, so the == 1 test in isRadarOn matches.
		if(shouldRadarEnabled)
			PlayerPrefs.SetInt("radarEnabled",1);
		else
			PlayerPrefs.SetInt("radarEnabled",0);
		
		PlayerPrefs.Save();
	}
	
	
	public static bool isSoundOn(){
		return 1 == PlayerPrefs.GetInt("soundEnabled",1);
	}
	
	public static void toggleSoundOnOff(bool shouldSoundEnabled){
		
		// Playback changes right away through MenuManager.instance, so that instance must be set
		// before this is called.
		if(shouldSoundEnabled){
			PlayerPrefs.SetInt("soundEnabled",1);
			MenuManager.instance.playSound();
		}
		else{
			PlayerPrefs.SetInt("soundEnabled",0);
			MenuManager.instance.stopSound();
		}
		
		PlayerPrefs.Save();
	}
	
	public static bool isEveryPlayOn(){
		return 1 == PlayerPrefs.GetInt("EveryPlay",1);
	}
	
	/// <summary>
	/// Only the PlayerPrefs key changes here; the static isRatesUS field is left as it is.
	/// </summary>
	public static void userHasRatedApp(){
		PlayerPrefs.SetInt("isRatesUS",1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserRatedApp(){
		return PlayerPrefs.GetInt("isRatesUS",0) == 1;
	}
	
	public static void userHasViewedTutorial(){
		PlayerPrefs.SetInt("ViewedTutorial",1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserViewedTutorial(){
		return PlayerPrefs.GetInt("ViewedTutorial",0) == 1;
	}
	
	public static void submitScoreToLeaderBoard(int score, string leaderboard_key){
		// GameCenterManagerScript takes the key first, so the arguments are swapped here.
		GameCenterManagerScript.SubmitScoreToLeaderBoard(leaderboard_key, score);
	}
	
	public static void displayLeaderBoard(string leaderboard_key){
		GameCenterManagerScript.DisplayLeaderBoard(leaderboard_key);
	}
	
	public static int totalNumberOfMatchesPlayed(){
		return PlayerPrefs.GetInt("MatchedPlayed",0);
	}
	
	public static void recordAMatchComplete(){
		// Read, increment, write: on a fresh install the first call stores 0 + 1 = 1.
		int numberOfMatches = totalNumberOfMatchesPlayed();
		numberOfMatches++;
		PlayerPrefs.SetInt("MatchedPlayed",numberOfMatches);
		PlayerPrefs.Save();
	}
	
	public static int totalNumberOfMatchesWon(){
		return PlayerPrefs.GetInt("MatchedWon",0);
	}
	
	public static void recordAMatchWon(){
		int numberOfMatchesWon = totalNumberOfMatchesWon();
		numberOfMatchesWon++;
		PlayerPrefs.SetInt("MatchedWon",numberOfMatchesWon);
		PlayerPrefs.Save();
	}
	
	
	public static string getSocialSharingMessage(){
		
		return "we win ";
	}
	
	//--Time Factor
	public static void setGamePlayTimeFactor(int factor){
		PlayerPrefs.SetInt("GamePlayTimeCounter",factor);
		PlayerPrefs.Save();
	}
	
	public static int getGamePlayTimeFactor(){
		// Returns 3 when no factor has been stored; the static timeFactor field is separate and
		// starts at 1.
		return PlayerPrefs.GetInt("GamePlayTimeCounter",3);
	}
	
	//--Unlocks Start Here
	public static void setCurrentSelectedStadium(int stadium){
		PlayerPrefs.SetInt("CurrentSelectedStadium",stadium);
		PlayerPrefs.Save();
	}
	
	public static int getCurrentSelectedStadium(){
		return PlayerPrefs.GetInt("CurrentSelectedStadium",1);
	}
	
	public static bool isStadiumUnlock(string stadium){
		// The stadium string is the PlayerPrefs key itself, so it has to match stadium2 or
		// stadium3 for lockStadiums to relock it.
		return PlayerPrefs.GetInt(stadium,0) == 1;
	}
	
	public static void unlockStadium(string stadium){
		PlayerPrefs.SetInt(stadium,1);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Resets only stadium2 and stadium3; any other stadium key keeps its value.
	/// </summary>
	public static void lockStadiums()
	{
		PlayerPrefs.SetInt("stadium2",0);
		PlayerPrefs.SetInt("stadium3",0);
		PlayerPrefs.Save();
	}
	
	
	public static void manuallyDestroyAnimationClipsFromPlayers(){
		
		Debug.Log( Application.loadedLevelName );
		// Only in the Basket_Match scene are team players, both goalkeepers and the main camera's
		// object destroyed; other scenes only log the scene name.
		if(Application.loadedLevelName == "Basket_Match"){
			
			Debug.Log("manuallyDestroyAnimationClipsFromPlayers Basket_Match");
			
			GameObject[] team1PlayerList = GameObject.FindGameObjectsWithTag("PlayerTeam1");
			GameObject[] team2PlayerList = GameObject.FindGameObjectsWithTag("OponentTeam");
			
			foreach(GameObject player in team1PlayerList){
				Destroy(player);
			}
			
			foreach(GameObject player in team2PlayerList){
				Destroy(player);
			}
			
			Destroy(GameObject.FindGameObjectWithTag("GoalKeeper"));
			Destroy(GameObject.FindGameObjectWithTag("GoalKeeper_Oponent"));
			
			Destroy(Camera.main.gameObject);
			
			Debug.Log(Application.loadedLevelName+" End");
		
		}
		
		
	}
}
