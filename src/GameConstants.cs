/*
 * Static game settings plus PlayerPrefs helpers for ads, tutorial flags, coins, selected team and
 * player profile. Each getter supplies its own default when its key is missing.
 */
using UnityEngine;

public class GameConstants {
	
	public static int TOTAL_NUMBER_OF_TEAMS = 5;
	public static string androidRateUsURL = "https://play.google.com/store/apps/details?id=com.example.soccer.line";
	public static string leaderBoardKey = string.Empty ;
	
	public static bool isEveryPlayVideoSupported;

	public static float playerRunningSpeed = 7;

	public static string mySelectedTeam = string.Empty;
	
	public static int neededCoins;

	public static int MapLevelNo;

	public static int MapLevelStar;

	void Start(){
		
	}

	//---------------Ads and In App Purchase API
	public static bool shoudDisplayAds(){
		// Ads show until disableAds stores 0; any other value hides them.
		return PlayerPrefs.GetInt("ADS_KEY",1) == 1;
	}	
	
	public static void disableAds(){
		PlayerPrefs.SetInt("ADS_KEY",0);
		PlayerPrefs.Save();	
	}
	
	//--------------------Tutorial Methods
	 public static bool hasTutorialPlayed(string tutorialType){
		// tutorialType is used as the PlayerPrefs key, shared with unlockTutorial.
		return PlayerPrefs.GetInt(tutorialType,0) == 1;
	 }
	 public static void unlockTutorial(string tutorialType){
		PlayerPrefs.SetInt(tutorialType,1);
		PlayerPrefs.Save();
	 }
	//--------------------Tutorial Methods end Here

	public static void updateCoins(int coins){
		// Overwrites the balance rather than adding, so callers pass the new total, e.g.
		// getCoins() + 50.
		PlayerPrefs.SetInt("COINS_KEY",coins);
		PlayerPrefs.Save();
	}
	
	public static int getCoins(){
		// A fresh install starts with 200 coins.
		return PlayerPrefs.GetInt("COINS_KEY",200);
	}
	
	public static void saveMySelectedTeam(){
		
		// No Save call follows, so the write is stored only when PlayerPrefs is next saved.
		PlayerPrefs.SetString("mySelectedTeam",mySelectedTeam);
	}
	
	public static void loadMySelectedTeam(){
		mySelectedTeam = PlayerPrefs.GetString("mySelectedTeam",string.Empty);
	}
	
	public static string getPlayerName()
	{
		return PlayerPrefs.GetString("playerName", string.Empty);
	}
	
	public static int getPlayerAge(){
		return PlayerPrefs.GetInt("playerAge",1);
	}
}
