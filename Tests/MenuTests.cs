/*
 * Drives the main-menu scene through Play: NewPlayer starts with nothing stored, while Player
 * stores a name, team Brazil and a sound flag. Tests send menu messages as host commands and read
 * back sprites, labels and stored values. Persistence tests end with quit, then Program.Start,
 * which resets the engine but leaves PlayerPrefs in place. Every Do and Wait also fails on any
 * logged engine error.
 */
using System.IO;
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuLoopsTheMusicAndOpensTeamSelectionForANewPlayer()
	{
		// With nothing stored, team selection opens over the main menu.
		NewPlayer();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(Find("MainMenu"));
		Assert.NotNull(Find("TeamSelectMenu"));
		var music = Get<AudioSource>("MenuManager");
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("menu music", music.clip.name);
	}

	[Fact]
	public void ASavedTeamSkipsTeamSelectionAndSoundOffKeepsTheMusicOff()
	{
		// The saved team skips selection, and the stored sound flag of 0 keeps the menu music from
		// starting.
		Player(sound: false);
		Assert.Null(Find("TeamSelectMenu"));
		Assert.False(Get<AudioSource>("MenuManager").isPlaying);
	}

	[Fact]
	public void OneMenuManagerSurvivesSceneLoadsAndASecondCopyDestroysItself()
	{
		Player();
		var first = MenuManager.instance;
		// A second copy from the same prefab plus a scene reload must leave one object tagged
		// MenuManager and the first instance in place.
		Object.Instantiate(Resources.Load("Menus/MenuManager"));
		ControllerScript.LoadMenuScene();
		Wait(0.1f);
		Assert.Equal(1, Count("MenuManager"));
		Assert.Same(first, MenuManager.instance);
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void MainMenuOpensTheMapSettingsAndRatingAndEscapeQuits()
	{
		Player();
		Do("send MainMenu OnSettingButtonClick", "send MainMenu OnRateButtonClick");
		Assert.NotNull(Find("SettingMenu"));
		Assert.NotNull(Find("RateUsDialog"));
		// Time is frozen first so the Play button can be seen to restore a time scale of 1.
		Time.timeScale = 0;
		Do("send MainMenu OnPlayButtonClick");
		Assert.NotNull(Find("MapMenu"));
		Assert.Null(Find("MainMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Engine.quit);
		// A fresh start is needed, since the map has replaced the main menu.
		Player();
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SettingsShowTheTeamAndSoundAndTheirButtonsWork()
	{
		Player();
		Do("send MainMenu OnSettingButtonClick");
		// Brazil is the team that Player stores.
		Assert.Equal("Brazil", Get<UISprite>("Flag").spriteName);
		Assert.Equal("Brazil", Get<UIButton>("Flag").hoverSprite);
		Assert.Equal("ON", Get<UISprite>("SoundButton").spriteName);
		Do("send SettingMenu OnSoundButtonClick");
		Assert.Equal("OFF", Get<UISprite>("SoundButton").spriteName);
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(Get<AudioSource>("MenuManager").isPlaying);
		// Scenes builds the replay button showing OFF, so one click turns it ON; the sound is
		// switched back on first.
		Do("send SettingMenu OnSoundButtonClick", "send SettingMenu OnReplayButtonClick");
		Assert.True(ControllerScript.isSoundOn());
		Assert.True(Get<AudioSource>("MenuManager").isPlaying);
		Assert.Equal("ON", Get<UISprite>("ReplayButton").spriteName);
		Do("send SettingMenu OnTeamSelectClick");
		Assert.Null(Find("SettingMenu"));
		Do("send TeamSelectMenu OncloseButtonClick");
		Assert.Null(Find("TeamSelectMenu"));
		Do("send SettingMenu OnCrossButtonClick");
		Assert.Null(Find("SettingMenu"));
	}

	[Fact]
	public void TeamSelectionNamesTheFlagsPicksATeamAndSavesItWithTheName()
	{
		NewPlayer();
		// Scenes names every flag child Flag, so matching the team list shows that the menu
		// renames them.
		var flags = Find("CountryWidget").transform.Cast<Transform>().ToArray();
		Assert.Equal(ControllerScript.getArrayOfTeams(), flags.Select(f => f.name));
		Assert.Equal("Japan", flags[8].GetComponent<UIButton>().normalSprite);
		Assert.Null(Find("CloseButton"));
		// Japan is not a number but names a live flag, so Program.Argument passes that flag
		// object.
		Do("send TeamSelectMenu sliderFlagButtonClicked Japan");
		Assert.Equal("Japan", Get<UILabel>("TeamName").text);
		// The text command sets the name label before Next; within 30 frames the menu is gone and
		// the name and team are stored.
		Do("text NameInput Bob", "send TeamSelectMenu nextButtonClicked");
		Assert.Equal("updated", Get<UILabel>("Status").text);
		Wait(0.5f);
		Assert.Null(Find("TeamSelectMenu"));
		Assert.Equal("Bob", GameConstants.getPlayerName());
		GameConstants.loadMySelectedTeam();
		Assert.Equal("Japan", GameConstants.mySelectedTeam);
	}

	[Fact]
	public void TeamArrowsWrapAroundTheList()
	{
		NewPlayer();
		// Up from the first team, England, wraps to the last, Poland, and down returns.
		Do("send TeamSelectMenu upArrowClicked");
		Assert.Equal("Poland", Get<UISprite>("TeamLogo").spriteName);
		Do("send TeamSelectMenu downArrowClicked");
		Assert.Equal("England", Get<UISprite>("TeamLogo").spriteName);
		// Six frames let the logo's scale settle back to 1.
		Wait(0.1f);
		Assert.Equal(1, Find("TeamLogo").transform.localScale.x);
	}

	[Fact]
	public void ANewPlayerSeesTheFirstTeamAndNextStoresIt()
	{
		NewPlayer();
		Assert.Equal("England", Get<UISprite>("TeamLogo").spriteName);
		// Quit followed by Program.Start restarts the engine without clearing PlayerPrefs, so the
		// stored team decides whether selection opens.
		Do("send TeamSelectMenu nextButtonClicked", "quit");
		Program.Start();
		Assert.Null(Find("TeamSelectMenu"));
		Do("send MainMenu OnSettingButtonClick");
		Assert.Equal("England", Get<UISprite>("Flag").spriteName);
	}

	[Fact]
	public void TheDownArrowsChoiceIsTheTeamThatNextStores()
	{
		NewPlayer();
		// One step down from England is Brazil.
		Do("send TeamSelectMenu downArrowClicked", "send TeamSelectMenu nextButtonClicked");
		Assert.Equal("Brazil", PlayerPrefs.GetString("mySelectedTeam"));
	}

	[Fact]
	public void TheChosenAgeIsStoredAndRestoredAtTheNextStart()
	{
		NewPlayer();
		// The three age toggles share group 1 in Scenes, so choosing Age2 turns Age1 off.
		Do("send Age2 OnClick");
		Assert.False(Get<UIToggle>("Age1").value);
		Do("text NameInput Cy", "send TeamSelectMenu nextButtonClicked", "quit");
		Program.Start();
		Do("send MainMenu OnSettingButtonClick", "send SettingMenu OnTeamSelectClick");
		Assert.Equal("Cy", Get<UILabel>("NameInput").text);
		Assert.True(Get<UIToggle>("Age2").value);
		Assert.False(Get<UIToggle>("Age1").value);
	}

	[Fact]
	public void AMapLevelSetsTheLevelAndLoadsTheMatchAndBackReturns()
	{
		Player();
		Do("send MainMenu OnPlayButtonClick", "send MapMenu OnBackButtonClick");
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("MapMenu"));
		// The argument 1 parses as an int. Level 1 is always open in LevelsMap, and with
		// confirmation on by default the click raises LevelSelected.
		Do("send MainMenu OnPlayButtonClick", "send MapMenu OnLevelClick 1");
		Assert.Equal(1, GameManager.levelno);
		Assert.Equal("SoccerMatch", Application.loadedLevelName);
		Player();
		// With confirmation toggled off, the click raises LevelReached instead; clearing levelno
		// first proves that this path sets it.
		Do("send MainMenu OnPlayButtonClick", "send MapMenu ToggleConfirmation");
		GameManager.levelno = 0;
		Do("send MapMenu OnLevelClick 1");
		Assert.Equal(1, GameManager.levelno);
		Assert.Equal("SoccerMatch", Application.loadedLevelName);
	}

	[Fact]
	public void RateDialogOpensTheStorePageAndCloses()
	{
		Player();
		Do("send MainMenu OnRateButtonClick");
		// Output captures the console, where the OpenURL line is printed.
		Assert.Contains("OpenURL " + GameConstants.androidRateUsURL, Output(() => Do("send RateUsDialog okClicked")));
		Do("send RateUsDialog exitButtonClicked");
		Assert.Null(Find("RateUsDialog"));
	}

	[Fact]
	public void StoredSettingsHaveTheirDefaultsAndAreKeptAcrossRuns()
	{
		// These are the defaults for a player with nothing stored.
		NewPlayer();
		Assert.True(ControllerScript.isSoundOn() && ControllerScript.isRadarOn() && ControllerScript.isFacebookSharingEnabled());
		Assert.True(ControllerScript.isEveryPlayOn() && ControllerScript.isEveryPlayOnOffEnabled() && GameConstants.shoudDisplayAds());
		Assert.False(ControllerScript.isAutoReplayEnabled() || ControllerScript.hasUserRatedApp() || ControllerScript.hasUserViewedTutorial());
		Assert.Equal((3, 1, 200, 1, 0), (ControllerScript.getGamePlayTimeFactor(), ControllerScript.getCurrentSelectedStadium(), GameConstants.getCoins(), GameConstants.getPlayerAge(), ControllerScript.totalNumberOfMatchesPlayed()));
		// Every setting is changed here, and the quit and Program.Start below show that each
		// change survived.
		ControllerScript.toggleRadarOnOff(false);
		ControllerScript.AutoReplayOnOff(1);
		ControllerScript.EveryPlayOnOff(0);
		ControllerScript.userHasRatedApp();
		GameConstants.disableAds();
		GameConstants.updateCoins(50);
		ControllerScript.setGamePlayTimeFactor(2);
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		// Unlocking stadiums 2 and 4 and then calling lockStadiums must leave 2 locked and 4 open.
		ControllerScript.unlockStadium("stadium2");
		ControllerScript.unlockStadium("stadium4");
		ControllerScript.lockStadiums();
		Do("quit");
		Program.Start();
		Assert.False(ControllerScript.isRadarOn() || ControllerScript.isEveryPlayOn() || GameConstants.shoudDisplayAds());
		Assert.True(ControllerScript.isAutoReplayEnabled() && ControllerScript.hasUserRatedApp());
		Assert.Equal((50, 2, 2, 1), (GameConstants.getCoins(), ControllerScript.getGamePlayTimeFactor(), ControllerScript.totalNumberOfMatchesPlayed(), ControllerScript.totalNumberOfMatchesWon()));
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.True(ControllerScript.isStadiumUnlock("stadium4"));
	}

	[Fact]
	public void SceneChangesGoToTheMatchBehindTheLoadingScreenAndBackToTheMenu()
	{
		Player();
		// The loading screen appears in the same step, and the match scene is loaded within 6
		// frames.
		ControllerScript.LoadGamePlayScene();
		Assert.NotNull(Find("LoadingMenu"));
		Wait(0.1f);
		Assert.Equal("SoccerMatch", Application.loadedLevelName);
		ControllerScript.LoadMenuScene();
		Wait(0.1f);
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void GameCenterSignsInAtStartAndKeepsTheBestScore()
	{
		// Deleting the file first means it holds only this run's lines; the game-center object is
		// part of the main-menu scene.
		File.Delete("GameCenter.txt");
		Player();
		ControllerScript.submitScoreToLeaderBoard(500, "goals");
		// The lower score of 300, sent after 500, must not be written.
		ControllerScript.submitScoreToLeaderBoard(300, "goals");
		GameCenterManagerScript.UnlockAchievement("first_goal");
		var store = File.ReadAllLines("GameCenter.txt");
		Assert.Contains("player signed in", store);
		Assert.Contains("score goals 500", store);
		Assert.DoesNotContain("score goals 300", store);
		Assert.Contains("achievement first_goal", store);
	}
}
