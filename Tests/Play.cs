using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Drives the game as the host does: its start, its commands, its frames.
static class Play
{
	/// A new player at the main menu.
	public static void NewPlayer()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Program.Start();
	}

	/// A player who has saved a name and a team, at the main menu.
	public static void Player(bool sound = true)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.SetString("mySelectedTeam", "Brazil");
		PlayerPrefs.SetInt("soundEnabled", sound ? 1 : 0);
		PlayerPrefs.Save();
		Program.Start();
	}

	/// Level N loaded, as the map and the victory menu load it; time is frozen until Play.
	public static void Match(int level, bool play = false)
	{
		Player();
		GameManager.levelno = level;
		ControllerScript.LoadGamePlayScene();
		Program.Wait(0.1f);
		if (play) Do("send Controls OnPlayClick");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Do(command);
		Assert.Empty(Engine.Errors);
	}

	public static void Wait(float seconds)
	{
		Program.Wait(seconds);
		Assert.Empty(Engine.Errors);
	}
	public static GameObject Find(string name) => Engine.Find(name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static Vector3 At(string name) => Find(name).transform.position;
	public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// Moves the player to z, as the run would.
	public static void PlayerTo(float z)
	{
		var player = Find("Player").transform;
		player.position = new Vector3(player.position.x, player.position.y, z);
	}

	/// What the game prints while the action runs.
	public static string Output(Action action)
	{
		var before = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { action(); } finally { Console.SetOut(before); }
		return text.ToString();
	}

	public static void Swipe(float dy) => Do("mouse 100 100", "send Controls OnPress", "mouse 100 " + (100 + dy), "send Controls OnRelease");
}
