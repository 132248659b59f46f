/*
 * Plays the match scene through the Play helpers: each test loads a level with Match, drives it
 * with host commands such as sends, touches and swipes plus fixed 1/60 s frames, then asserts on
 * positions, flags, menus and time scale. Objects are looked up by name again after each step
 * because scene loads rebuild them. Hurdle positions, field length and prefab names come from
 * Scenes. Every Do and Wait also fails the test on any logged engine error.
 */
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;
using static Play;

public class MatchTests
{
	/// <summary>
	/// These properties read the objects fresh on each use, since Match rebuilds the player and the
	/// field.
	/// </summary>
	static bool Dead => Get<PlayerRunScript>("Player").isdead;
	static Transform Field => GameObject.FindGameObjectWithTag("Level").transform;
	static float Tilt => Field.eulerAngles.x;

	[Fact]
	public void SetupPlacesTheLevelAndPathsAndFreezesTimeUntilPlay()
	{
		Match(2);
		Assert.Equal(0, Count("MenuManager"));
		// The field spans z -50 to 50 (FieldLength 100), so the goal path sits 10 past its far end
		// and the initial path 4 before its near end.
		Assert.Equal((60f, -54f), (At("GoalPath").z, At("InitialPath").z));
		var field = Get<MeshRenderer>("Level-2").material.mainTexture;
		// Scenes registers only field_1 and field_2 as field textures.
		Assert.StartsWith("field_", field.name);
		Assert.Same(field, Get<MeshRenderer>("InitialPath").material.mainTexture);
		Assert.True(Get<AudioSource>("GameManager").isPlaying);
		Assert.Equal(0, Time.timeScale);
		// Sixty frames at time scale 0 must leave the player at its start.
		Wait(1);
		Assert.Equal(-49, At("Player").z);
	}

	[Fact]
	public void HudPlaysSwipesJumpsPausesAndShowsProgress()
	{
		Match(2);
		Assert.Equal("Level: 2", Get<UILabel>("LevelNumber").text);
		Do("send Controls OnPlayClick");
		Assert.True(HudManager.isGameStart && Time.timeScale == 1 && !Find("PlayButton").activeSelf);
		// Swipe(20) moves the pointer from y 100 to y 120 between press and release.
		Swipe(20);
		Assert.True(Get<Animator>("Player").GetBool("Jump"));
		Wait(0.5f);
		Assert.Equal(-90, Tilt);
		Swipe(-20);
		Wait(0.5f);
		Assert.Equal(0, Tilt);
		// After the two half-second waits, about 1 s of play in all, progress must lie between
		// 0.02 and 0.1.
		Assert.InRange(Get<UISlider>("ProgressBar").value, 0.02f, 0.1f);
		Do("send Controls OnPauseClick");
		Assert.NotNull(Find("PausedMenu"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void GesturesAreFreeOffTheTutorialAndOnlyTheAskedOneInIt()
	{
		Match(2, play: true);
		// On level 2 a 5-pixel swipe already jumps and tilts nothing; on level 1, before any
		// prompt, a 20-pixel swipe does neither.
		Swipe(5);
		Wait(0.5f);
		Assert.Equal(0, Tilt);
		Assert.True(Get<Animator>("Player").GetBool("Jump"));
		Match(1, play: true);
		Swipe(20);
		Wait(0.5f);
		Assert.Equal(0, Tilt);
		Assert.False(Get<Animator>("Player").GetBool("Jump"));
	}

	[Fact]
	public void TheRunHasThreeSpeedsAndEndsInTheKick()
	{
		Match(2, play: true);
		// Each entry is the distance run in 60 frames after moving to z -49, 0 and 20, so it reads
		// in units per second; 4/1.5, 4 and 5.4 are matched within 0.1.
		float[] speeds = new[] { -49f, 0f, 20f }.Select(z =>
		{
			PlayerTo(z);
			Wait(1);
			return At("Player").z - z;
		}).ToArray();
		Assert.Equal(new[] { 4 / 1.5f, 4f, 5.4f }, speeds, (a, b) => System.Math.Abs(a - b) < 0.1f);
		// The camera trails the player by 8 units along z, checked to three decimals.
		Assert.Equal(At("Player").z + 8, At("Main Camera").z, 3);
		// Tilting the field first shows that reaching z 47.5 hides the controls and levels the
		// field back to 0.
		Field.eulerAngles = new Vector3(90, 0, 0);
		PlayerTo(47.5f);
		Wait(0.1f);
		Assert.False(Find("Controls").activeSelf);
		Assert.Equal(0, Tilt);
		// 72 frames after z 50 the run is over, the ball moves at 10 along z, and the goal sound
		// was the last one played.
		PlayerTo(50);
		Wait(1.2f);
		Assert.False(HudManager.isGameStart);
		Assert.Equal(10, Get<Rigidbody>("Ball").velocity.z);
		Assert.Contains(Get<Animator>("Player").On, a => a.StartsWith("Victory"));
		Assert.Equal("goal", Get<AudioSource>("Player").lastOneShot.name);
	}

	[Fact]
	public void TheBallInTheGoalBringsTheEffectsThenOneVictoryMenu()
	{
		Match(2, play: true);
		// Two touches, each followed by its own frame, must still lead to only one menu.
		Do("touch Ball Goal", "touch Ball Goal");
		Assert.NotNull(Find("GoalHit"));
		Assert.NotNull(Find("Rain Effect"));
		// 234 frames after the touches there is no menu yet; 12 more frames bring exactly one
		// clone.
		Wait(3.9f);
		Assert.Null(Find("VictoryMenu"));
		Wait(0.2f);
		Assert.Single(Engine.Live, g => g.name == "VictoryMenu(Clone)");
	}

	[Fact]
	public void EffectsRemoveThemselvesAfterThreeSeconds()
	{
		Match(2, play: true);
		// Effect prefabs carry DestroyEffects in Scenes; this one must outlast 174 frames and be
		// gone by 186.
		Object.Instantiate(Resources.Load("Effects/HurdleHit2"));
		Wait(2.9f);
		Assert.NotNull(Find("HurdleHit2"));
		Wait(0.2f);
		Assert.Null(Find("HurdleHit2"));
	}

	[Fact]
	public void VictoryCompletesTheLevelLightsThreeStarsAndNextPlaysTheNextLevel()
	{
		Match(5, play: true);
		Do("touch Ball Goal");
		// 246 frames is past the victory delay; in LevelsMap, level 6 opens only once level 5 is
		// stored as completed.
		Wait(4.1f);
		Assert.True(LevelsMap.IsLevelOpen(6));
		Assert.Equal(new[] { true, true, true }, new[] { "Star1", "Star2", "Star3" }.Select(s => Get<UISprite>(s).enabled));
		Do("send VictoryMenu OnNextButtonClick");
		Assert.Equal(6, GameManager.levelno);
		Assert.NotNull(Find("Level-6"));
	}

	[Fact]
	public void AfterTheLastLevelNextGoesToTheMenuAndMenuAndReplayWork()
	{
		// Level 30 is the last level prefab Scenes registers, so Next keeps the number and returns
		// to the main menu.
		Match(30, play: true);
		// Instantiating the victory menu directly, without a win, is enough to test its buttons.
		Object.Instantiate(Resources.Load("Menus/VictoryMenu"));
		Do("send VictoryMenu OnNextButtonClick");
		Assert.Equal(30, GameManager.levelno);
		Assert.NotNull(Find("MainMenu"));
		Match(3, play: true);
		Object.Instantiate(Resources.Load("Menus/VictoryMenu"));
		Do("send VictoryMenu OnReplayButtonClick");
		Wait(0.1f);
		Assert.Equal(-49, At("Player").z);
		Object.Instantiate(Resources.Load("Menus/VictoryMenu"));
		Do("send VictoryMenu OnPlayButtonClick");
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void AHurdleHitKillsThePlayerAndBringsOneFailedMenu()
	{
		Match(2, play: true);
		Do("touch LeftFoot HurdleFence");
		Assert.True(Dead && !HudManager.isGameStart && Get<Animator>("Player").GetBool("Death"));
		Assert.Equal("death", Get<AudioSource>("Player").lastOneShot.name);
		Assert.NotNull(Find("HurdleHit2"));
		// The other foot's collider is off, and its later touch must raise no error.
		Assert.False(Get<Collider>("RightFoot").enabled);
		Do("touch RightFoot Hurdle");
		Wait(1.9f);
		// Count reads the lossMenu tag that Scenes gives the failed menu: none after 1.9 s, and a
		// direct instantiate message after 2.1 s must still leave exactly one.
		Assert.Equal(0, Count("lossMenu"));
		Wait(0.2f);
		Find("LeftFoot").SendMessage("instantiate");
		Assert.Equal(1, Count("lossMenu"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AFootIgnoresTheFieldTheGoalTheBallAndTheOtherFoot()
	{
		Match(2, play: true);
		// Each touch runs its own frame, and none of the four may kill the player.
		Do("touch LeftFoot Level-2", "touch LeftFoot Goal", "touch LeftFoot Ball", "touch LeftFoot RightFoot");
		Assert.False(Dead);
	}

	[Fact]
	public void ResumeMovesThePlayerBackAndTheFeetCollideAgainAfterTheGrace()
	{
		Match(2, play: true);
		PlayerTo(0);
		Do("touch LeftFoot Hurdle");
		Wait(2.1f);
		Do("send LevelFailedMenu resumeGame");
		Assert.Null(Find("LevelFailedMenu"));
		Assert.True(!Dead && HudManager.isGameStart && Time.timeScale == 1 && !Get<Animator>("Player").GetBool("Death"));
		// Resuming after a hit at z 0 puts the player about 6 units back.
		Assert.InRange(At("Player").z, -6, -5.9f);
		// A hit right after resuming is ignored; after 180 frames, once the player is past z 5, a
		// hit kills again.
		Do("touch RightFoot Hurdle");
		Assert.False(Dead);
		Wait(3);
		Assert.True(At("Player").z > 5);
		Do("touch RightFoot Hurdle");
		Assert.True(Dead);
		Wait(2.1f);
		Assert.Equal(1, Count("lossMenu"));
	}

	[Fact]
	public void TheFailedMenuReplaysOrQuitsToTheMenu()
	{
		Match(2, play: true);
		Do("touch LeftFoot Hurdle");
		Wait(2.1f);
		Do("send LevelFailedMenu OnReplayButtonClick");
		Wait(0.1f);
		// Replay leaves no lossMenu-tagged object and puts the player back at z -49.
		Assert.Equal((0, -49f), (Count("lossMenu"), At("Player").z));
		Object.Instantiate(Resources.Load("Menus/LevelFailedMenu"));
		Do("send LevelFailedMenu OnQuitButtonClick");
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void ThePauseMenuResumesReplaysAndQuitsThroughTheAlert()
	{
		Match(2, play: true);
		// Scenes builds the paused menu's sound button showing ON, so one click shows OFF.
		Do("send Controls OnPauseClick", "send PausedMenu OnSoundButtonClick");
		Assert.Equal("OFF", Get<UISprite>("SoundButton").spriteName);
		Do("send PausedMenu OnPlayButtonClick");
		Assert.True(Find("PausedMenu") == null && Time.timeScale == 1);
		// No on the alert closes only the alert; Yes later quits to the main menu with time scale
		// back at 1.
		Do("send Controls OnPauseClick", "send PausedMenu OnSettingButtonClick", "send AlertDialague OnNoClick");
		Assert.True(Find("AlertDialague") == null && Find("PausedMenu") != null);
		Do("send PausedMenu OnReplayButtonClick");
		Wait(0.1f);
		Assert.Equal(-49, At("Player").z);
		Do("send Controls OnPauseClick", "send PausedMenu OnSettingButtonClick", "send AlertDialague OnYesClick");
		Assert.NotNull(Find("MainMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheTutorialPromptsEachHurdlesGestureAndTheGestureDismissesIt()
	{
		// Level 1 hurdles lie at local z -30, -10 and 10, and the prompts are checked 6, 6 and 1.4
		// units before them, 6 frames each. Time slows to 0.1 for the turn prompt and stops for
		// the jump prompt.
		Match(1, play: true);
		PlayerTo(-36);
		Wait(0.1f);
		Assert.True(Find("RotateRightDialog").activeSelf);
		Assert.Equal(0.1f, Time.timeScale);
		Swipe(-20);
		Assert.False(Find("RotateRightDialog").activeSelf);
		Wait(0.5f);
		Assert.Equal(90, Tilt);
		PlayerTo(-16);
		Wait(0.1f);
		Assert.True(Find("RotateLeftDialog").activeSelf);
		Swipe(20);
		Assert.False(Find("RotateLeftDialog").activeSelf);
		PlayerTo(8.6f);
		Wait(0.1f);
		Assert.True(Find("JumpDialog").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Swipe(0) presses and releases at the same point.
		Swipe(0);
		Assert.True(!Find("JumpDialog").activeSelf && Get<Animator>("Player").GetBool("Jump") && Time.timeScale == 1);
	}

	[Fact]
	public void ADeathHidesThePromptsAndOffLevelOneTheRaycasterSwitchesOff()
	{
		Match(1, play: true);
		PlayerTo(-36);
		Wait(0.1f);
		// A death at the first prompt hides it, and on level 1 the raycaster stays on.
		Do("touch LeftFoot HurdleBarrier");
		Assert.False(Find("RotateRightDialog").activeSelf);
		Assert.True(Find("Raycaster").activeSelf);
		Match(2, play: true);
		// On level 2, 66 frames are enough for the raycaster to switch off.
		Wait(1.1f);
		Assert.False(Find("Raycaster").activeSelf);
	}

	[Fact]
	public void TheRunnerDropsRunsAtANearPlayerAndIsStoppedByTheFeet()
	{
		Match(2, play: true);
		// HurdlePlayer starts at local y 3 in Scenes and must drop below 1.04 within 30 frames.
		Wait(0.5f);
		Assert.True(At("HurdlePlayer").y < 1.04f);
		float z = At("HurdlePlayer").z;
		// With the player moved to z 20, the runner must cover 2 units toward negative z in 30
		// frames.
		PlayerTo(20);
		Wait(0.5f);
		Assert.Equal(z - 2, At("HurdlePlayer").z, 1);
		Do("touch RightFoot HurdlePlayer");
		Assert.True(Get<Animator>("HurdlePlayer").GetBool("Death"));
	}

	[Fact]
	public void TheCleanUpRayRemovesWhatIsPassedButNeverThePlayer()
	{
		Match(2, play: true);
		// The left foot goes 8 units behind the player, where passed hurdles lie; at z -24 the
		// barrier at local -30 is behind and the fence at -10 ahead.
		Find("LeftFoot").transform.localPosition = new Vector3(0, 0.3f, -8);
		PlayerTo(-24);
		Wait(0.1f);
		Assert.Null(Find("HurdleBarrier"));
		Assert.NotNull(Find("HurdleFence"));
		Assert.NotNull(Find("LeftFoot"));
	}

	[Fact]
	public void TheFpsLabelShowsTheFrameRate()
	{
		Match(2, play: true);
		// Frames are a fixed 1/60 s, so after 66 frames the label reads exactly 60.
		Wait(1.1f);
		Assert.Equal("FPS = 60.00", Get<UILabel>("FPS").text);
	}
}
