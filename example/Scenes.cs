using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the prefabs and the two scenes, built from the game's classes with the public
/// fields wired as the scenes would. Art is blank: sprites and clips have names only. World units.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A clip carries only its name, which the sound lines print.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// offsetY moves the box up from the position. The hero at y 0 with height 2 and offset 1 spans
	/// 0 to 2, so its feet stand on y.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, float height, bool trigger, float offsetY = 0f)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(0f, offsetY);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Children of an inactive panel are inactive in the hierarchy even while their own flag is
	/// set.
	/// </summary>
	static GameObject Panel(string name, bool active, Transform parent = null)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		g.transform.SetParent(parent);
		return g;
	}

	/// <summary>
	/// The music starts at once, as on scene load.
	/// </summary>
	static AudioSource Music(GameObject g, string clip)
	{
		var music = g.AddComponent<AudioSource>();
		music.clip = Clip(clip);
		music.Play();
		return music;
	}

	/// <summary>
	/// Three 1-unit blocks are stacked at x. The lowest spans -87.148 to -86.148, just above the
	/// lower floor's top at -87.15.
	/// </summary>
	static GameObject[] Blocks(float x)
	{
		var blocks = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			blocks[i] = Box("Block", x, -84.648f - i, 1f, 1f, false);
			blocks[i].AddComponent<Block>();
		}
		return blocks;
	}

	/// <summary>
	/// Prefabs stay outside every scene. Bullet and Stone have trigger boxes, the Stone falls with
	/// its body, and the Block is solid.
	/// </summary>
	public static void Prefabs()
	{
		GameObject bullet = Resources.Prefab("Bullet");
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<SpriteRenderer>();
		bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		bullet.GetComponent<Collider2D>().isTrigger = true;
		GameObject block = Resources.Prefab("Block");
		block.AddComponent<Block>();
		block.AddComponent<BoxCollider2D>();
		GameObject stone = Resources.Prefab("Stone");
		stone.AddComponent<Stone>();
		stone.AddComponent<Rigidbody2D>();
		stone.AddComponent<BoxCollider2D>().isTrigger = true;
	}

	public static void Menu()
	{
		var g = new GameObject("Menu");
		Menu menu = g.AddComponent<Menu>();
		Music(g, "menu music");
		menu.menu = Panel("MenuPanel", true);
		menu.settings = Panel("SettingsPanel", false);
		menu.credits = Panel("CreditsPanel", false);
		// The slider sits under the settings panel, so it is live only while settings are open.
		menu.slider = Panel("Slider", true, menu.settings.transform).AddComponent<Slider>();
		new GameObject("Banner").AddComponent<Banner>();
	}

	public static void Level()
	{
		GameObject hero = Box("Hero", 0f, 0f, 1f, 2f, false, 1f);
		Character character = hero.AddComponent<Character>();
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		hero.AddComponent<SpriteRenderer>();
		character.sounds = hero.AddComponent<AudioSource>();
		character.jump = Clip("jump");
		character.shot = Clip("shot");
		character.hurt = Clip("hurt");
		character.reloadSound = Clip("reload");

		var camera = new GameObject("Camera");
		character.cam = camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>();

		// The first floor spans x -10 to 60 with its top at 0. The second spans 55 to 370 with its
		// top at -87.15. Walking left past -10 drops the hero.
		Box("Floor", 25f, 0f, 70f, 10f, false, -5f);
		Box("Floor", 212.5f, -87.15f, 315f, 10f, false, -5f);
		// This band lies at y -121 to -119 and reaches from x -320 to 680, under both floors.
		Box("FallTrigger", 180f, -120f, 1000f, 2f, true).AddComponent<FallTrigger>();
		// Flags start with the "flag down" sprite. Saver holds "flag up" to swap in.
		foreach (Vector2 at in new[] { new Vector2(10f, 0f), new Vector2(280f, -87.15f), new Vector2(316f, -87.15f) }) {
			GameObject flag = Box("Checkpoint", at.x, at.y, 1f, 3f, true, 1.5f);
			Saver saver = flag.AddComponent<Saver>();
			saver.character = hero;
			saver.sprite = new Sprite { name = "flag up" };
			flag.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "flag down" };
		}

		GameObject heartObject = Box("Heart", 15f, 0f, 1f, 1f, true, 0.5f);
		Heart heart = heartObject.AddComponent<Heart>();
		heart.sounds = heartObject.AddComponent<AudioSource>();
		heart.powerUp = Clip("power up");

		GameObject monsterObject = Box("Monster", 30f, 0f, 1f, 1f, true, 0.5f);
		Monster monster = monsterObject.AddComponent<Monster>();
		monster.sounds = monsterObject.AddComponent<AudioSource>();
		monster.hurt = Clip("monster hurt");

		// Avoidance has a trigger at x 293 that reaches 10 up from the lower floor. Its blocks
		// stand at x 312.
		Avoidance avoidance = Box("Avoidance", 293f, -87.15f, 1f, 10f, true, 5f).AddComponent<Avoidance>();
		avoidance.cam = character.cam;
		GameObject[] blocks = Blocks(312f);
		avoidance.block1 = blocks[0];
		avoidance.block2 = blocks[1];
		avoidance.block3 = blocks[2];

		var music = new GameObject("Music");
		// Fight and boss share one music object, so either can stop the level music.
		BossFight fight = Box("BossFight", 322f, -87.15f, 1f, 10f, true, 5f).AddComponent<BossFight>();
		fight.cam = character.cam;
		fight.music = Music(music, "level music");
		fight.bossFightMusic = Clip("boss music");

		GameObject bossObject = Box("Boss", 342f, -80f, 3f, 3f, true);
		Boss boss = bossObject.AddComponent<Boss>();
		bossObject.AddComponent<SpriteRenderer>();
		boss.sounds = bossObject.AddComponent<AudioSource>();
		boss.hurt = Clip("boss hurt");
		boss.spike = Clip("spike");
		boss.shot = Clip("boss shot");
		boss.character = hero;
		boss.music = music;
		blocks = Blocks(352f);
		boss.block1 = blocks[0];
		boss.block2 = blocks[1];
		boss.block3 = blocks[2];
		// The down spikes span x 321 to 351 at y -90.15 to -89.15, under the floor's top. The left
		// spikes span y -88 to -72. Both start inactive.
		boss.downSpikes = Box("Spikes", 336f, -89.65f, 30f, 1f, true);
		boss.leftSpikes = Box("Spikes", 318.5f, -80f, 1f, 16f, true);
		foreach (GameObject spikes in new[] { boss.downSpikes, boss.leftSpikes }) {
			spikes.AddComponent<Spike>();
			spikes.SetActive(false);
		}

		Bob bob = Box("Bob", 358f, -87.15f, 1f, 2f, true, 1f).AddComponent<Bob>();
		bob.winUI = Panel("WinPanel", false);
		bob.gameTime = Panel("Time", true, bob.winUI.transform).AddComponent<Text>();

		// Each bar has three icons, at child indices 0 to 2.
		GameObject liveBar = new GameObject("LiveBar"), bulletBar = new GameObject("BulletBar");
		foreach (GameObject bar in new[] { liveBar, bulletBar }) {
			for (int i = 0; i < 3; i++) Panel("Icon", true, bar.transform);
		}
		liveBar.AddComponent<LiveBar>();
		bulletBar.AddComponent<BulletBar>();
		PauseMenu pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
		pause.pauseMenuUI = Panel("PausePanel", false);
		pause.slider = Panel("Slider", true, pause.pauseMenuUI.transform).AddComponent<Slider>();

		// Game.Button finds these by type, so there must be exactly one of each.
		new GameObject("Left").AddComponent<Left>();
		new GameObject("Right").AddComponent<Right>();
		new GameObject("Jump").AddComponent<Jump>();
		new GameObject("Fire").AddComponent<Fire>();
	}
}
