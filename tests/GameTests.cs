using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the start's scenes and commands, from a known state: the
/// scripts' statics and PlayerPrefs are reset and the menu is loaded.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		System.Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Character.respawn = Menu.load = PauseMenu.gameIsPused = CameraController.hold = Boss.bossActive = false;
		Time.timeScale = 1f;
		Global.sound = 0.5f;
		Application.hasQuit = false;
		typeof(Character).GetField("adCounting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		Game.Start();
	}

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Game.Run(line);
	}

	[Fact]
	public void NewGameLoadsTheLevelAtItsStart()
	{
		PlayerPrefs.SetFloat("x", 280f);
		Run("click new", "wait 0.1");
		Assert.Equal(1, Engine.scene);
		Assert.InRange(Find<Character>().transform.position.x, -0.1f, 0.1f);
		Assert.Equal(0f, PlayerPrefs.GetFloat("x"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("y"));
	}
}
