using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: registers the scenes, loads the menu and runs one command a line, as the touch screen
/// and the UI buttons would (see README).
/// </summary>
public static class Game
{
	public static void Start()
	{
		// Prefabs are registered first so that Resources.Load can find Bullet, Block and Stone
		// once a scene needs them.
		Scenes.Prefabs();
		Engine.scenes[0] = Scenes.Menu;
		Engine.scenes[1] = Scenes.Level;
		Engine.LoadScene(0);
		Engine.Frame();
	}

	/// <summary>
	/// Gives the first active object of the type, or null when there is none.
	/// </summary>
	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	/// <summary>
	/// Each button resolves only while its owner exists; the when clauses use the engine's bool, so
	/// a destroyed menu does not match. Null makes Run print an error.
	/// </summary>
	static Action Click(string button, Menu menu, PauseMenu pause)
	{
		switch (button) {
			case "new" when menu: return menu.StartGame;
			case "continue" when menu: return menu.Load;
			case "settings" when menu: return menu.Settings;
			case "credits" when menu: return menu.Credits;
			case "back" when menu: return menu.Back;
			case "achievements" when menu: return menu.Achivments;
			case "leaderboards" when menu: return menu.LeaderBoards;
			case "exit" when menu: return menu.ExitGame;
			case "pause" when pause: return pause.CheckPause;
			case "resume" when pause: return pause.Resume;
			case "menu" when pause: return pause.Exit;
			case "win" when pause: return pause.Win;
			default: return null;
		}
	}

	static MonoBehaviour Button(string name) => name switch {
		"left" => Find<Left>(),
		"right" => Find<Right>(),
		"jump" => Find<Jump>(),
		"fire" => Find<Fire>(),
		_ => null
	};

	/// <summary>Runs one command line; an unknown one prints an error line.</summary>
	public static void Run(string line)
	{
		// Splitting on spaces and dropping empties makes "wait  0.1" the same as "wait 0.1".
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string arg = words.Length > 1 ? words[1] : "";
		// A bad or missing number leaves value at 0. The invariant culture makes "0.2" parse
		// whatever the machine's locale is.
		float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
		Menu menu = Find<Menu>();
		PauseMenu pause = Find<PauseMenu>();
		MonoBehaviour button = Button(arg);
		Action click = Click(arg, menu, pause);
		if (command == "wait") {
			// Seconds are rounded to whole frames: wait 0.1 at a frame of 0.02 would run 5 frames.
			// The loop stops early once the game quits.
			for (int i = 0; i < Math.Round(value / Engine.frame) && !Application.hasQuit; i++) Engine.Frame();
		} else if (command == "press" && button is IPointerDownHandler down) {
			down.OnPointerDown(new PointerEventData());
		} else if (command == "release" && button is IPointerUpHandler up) {
			up.OnPointerUp(new PointerEventData());
		} else if (command == "click" && click != null) {
			click();
		} else if (command == "slide" && words.Length > 1 && menu) {
			menu.slider.value = value;
			menu.SetSound(value);
		} else if (command == "slide" && words.Length > 1 && pause) {
			pause.slider.value = value;
			pause.SetSound(value);
		} else if (command == "show") {
			Console.WriteLine(Show());
		} else if (command != "") {
			Console.WriteLine("error: unknown command or button here: " + line);
		}
	}

	static string Show()
	{
		string text = "scene " + Engine.scene;
		Character hero = Find<Character>();
		if (hero) {
			var state = (CharState)hero.GetComponent<Animator>().GetInteger("State");
			text += $"; hero {hero.transform.position.x:0.##}, {hero.transform.position.y:0.##} lives {hero.lives} bullets {hero.bullets} {state}";
		}
		Camera camera = Find<Camera>();
		if (camera) text += $"; camera {camera.transform.position.x:0.##}, {camera.transform.position.y:0.##} hold {CameraController.hold}";
		text += $"; time scale {Time.timeScale}; volume {AudioListener.volume}; open:";
		Menu menu = Find<Menu>();
		if (menu) text += (menu.menu.activeSelf ? " menu" : "") + (menu.settings.activeSelf ? " settings" : "") + (menu.credits.activeSelf ? " credits" : "");
		PauseMenu pause = Find<PauseMenu>();
		if (pause && pause.pauseMenuUI.activeSelf) text += " pause";
		Bob bob = Find<Bob>();
		if (bob && bob.winUI.activeSelf) text += " win \"" + bob.gameTime.text + "\"";
		// The boss is reported only in the level scene, where it can exist.
		if (Engine.scene == 1) text += Find<Boss>() ? "; boss there" : "; boss gone";
		// A key never saved reads as 0.
		return text + $"; saved x {PlayerPrefs.GetFloat("x"):0.##} y {PlayerPrefs.GetFloat("y"):0.##} min {PlayerPrefs.GetFloat("min")}"
			+ $" sec {PlayerPrefs.GetFloat("sec"):0.##} deaths {PlayerPrefs.GetInt("deaths")}";
	}

	public static void Main()
	{
		Start();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) Run(line);
		// Ending the input quits, which saves PlayerPrefs, unless a command has already quit.
		if (!Application.hasQuit) Application.Quit();
	}
}
