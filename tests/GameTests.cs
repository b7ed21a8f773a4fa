/*
 * Tests that drive the game by feeding text commands such as "click", "press", "release", "slide"
 * and "wait" to Game.Run, then check scene state, PlayerPrefs and the console text the game
 * prints. The constructor resets shared statics and PlayerPrefs, captures the console and starts
 * the game, so each test begins at the menu. The helpers wrap object lookup, line counting,
 * command batches, checkpoint loading and physics probing. Parallel runs are disabled because
 * every test writes the same statics and the same console.
 */
using System.IO;
using System.Linq;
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
	/// <summary>
	/// Collects everything the game writes to the console during one test. The assertions search
	/// this text, so it only ever grows within a test.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// This has to happen before Game.Start, or the sign-in and banner lines printed at
		// start-up would be missed by the first menu test.
		System.Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		// A chained assignment, so every one of these static flags ends up false. Without it, a
		// pause, hold or boss flag left over from an earlier test would carry into the next one.
		Character.respawn = Menu.load = PauseMenu.gameIsPused = CameraController.hold = Boss.bossActive = false;
		// Sets both the time scale and the volume back to 1, undoing a pause or a slider change
		// from an earlier test.
		Time.timeScale = AudioListener.volume = 1f;
		Global.sound = 0.5f;
		Application.hasQuit = Cursor.visible = false;
		// Resets a private static counter through reflection, so the interstitial count in
		// TheInterstitialShowsOnThe15thLoadOfTheLevelOnly starts fresh. If the field is renamed,
		// GetField returns null and every test fails here.
		typeof(Character).GetField("adCounting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		Game.Start();
	}

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	static Character Hero => Find<Character>();

	/// <summary>
	/// Counts matching lines, not occurrences, so two matches on one line count once.
	/// </summary>
	static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Game.Run(line);
	}

	/// <summary>Continues from a saved checkpoint, as a player would.</summary>
	static void Continue(float x, float y)
	{
		// Writing the checkpoint first makes the "click continue" button place the hero at (x, y).
		// The 0.1 s wait lets the level scene load.
		PlayerPrefs.SetFloat("x", x);
		PlayerPrefs.SetFloat("y", y);
		Run("click continue", "wait 0.1");
	}

	/// <summary>
	/// Probes one grid cell with a small circle (radius 0.1). Tests use it to see whether a Block
	/// occupies that cell.
	/// </summary>
	static Collider2D[] At(float x, float y) => Physics2D.OverlapCircleAll(new Vector2(x, y), 0.1f);

	// Menu (scene 0)

	[Fact]
	public void MenuStartSignsInShowsCursorAppliesVolumeAndShowsBanner()
	{
		Assert.Contains("play games: sign-in", output.ToString());
		Assert.Contains("ad: banner shown at Bottom", output.ToString());
		Assert.True(Cursor.visible);
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void NewGameLoadsTheLevelAtItsStart()
	{
		// Seeds a saved run. New game must clear position and play time (x, y, min become 0) but
		// keep the death count of 7.
		PlayerPrefs.SetFloat("x", 280f);
		PlayerPrefs.SetFloat("min", 5f);
		PlayerPrefs.SetInt("deaths", 7);
		Run("click new", "wait 0.1");
		Assert.Equal(1, Engine.scene);
		Assert.InRange(Hero.transform.position.x, -0.1f, 0.1f);
		Assert.Equal(0f, PlayerPrefs.GetFloat("x"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("y"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("min"));
		Assert.Equal(7, PlayerPrefs.GetInt("deaths"));
		Assert.Contains("music stopped: menu music", output.ToString());
		Assert.Contains("ad: banner hidden", output.ToString());
	}

	[Fact]
	public void ContinueStandsTheHeroAtTheSavedCheckpointOnce()
	{
		// After continuing, Menu.load must be false. The second "click new" then starts at x 0,
		// which shows the saved checkpoint is applied only once.
		Continue(280f, -87.15f);
		Assert.InRange(Hero.transform.position.x, 279.9f, 280.1f);
		Assert.InRange(Hero.transform.position.y, -87.2f, -87.1f);
		Assert.False(Menu.load);
		Run("click pause", "click menu", "wait 0.1", "click new", "wait 0.1");
		Assert.InRange(Hero.transform.position.x, -0.1f, 0.1f);
	}

	[Fact]
	public void SettingsSliderChangesTheVolumeAtOnce()
	{
		Run("click settings");
		Assert.True(Find<Menu>().settings.activeSelf);
		Assert.Equal(0.5f, Find<Menu>().slider.value);
		// The slider moves the volume straight to 0.2 while the menu is still open.
		Run("slide 0.2", "wait 0.02");
		Assert.Equal(0.2f, AudioListener.volume);
		Run("click back");
		Assert.False(Find<Menu>().settings.activeSelf);
		Assert.True(Find<Menu>().menu.activeSelf);
	}

	[Fact]
	public void CreditsOpenInPlaceOfTheMenuAndBackReturns()
	{
		Run("click credits");
		Assert.True(Find<Menu>().credits.activeSelf);
		Assert.False(Find<Menu>().menu.activeSelf);
		Run("click back");
		Assert.False(Find<Menu>().credits.activeSelf);
		Assert.True(Find<Menu>().menu.activeSelf);
	}

	[Fact]
	public void AchievementsAndLeaderboardsAskForThePlayGamesScreens()
	{
		Run("click achievements", "click leaderboards");
		Assert.Contains("play games: achievements shown", output.ToString());
		Assert.Contains("play games: leaderboard shown", output.ToString());
	}

	[Fact]
	public void ExitQuitsAndKeepsPlayerPrefs()
	{
		PlayerPrefs.SetFloat("x", 12f);
		Run("click exit");
		Assert.True(Application.hasQuit);
		// Quitting writes the prefs to PlayerPrefs.txt as "key value" lines, so the seeded x 12
		// appears as "x 12".
		Assert.Contains("x 12", File.ReadAllLines("PlayerPrefs.txt"));
	}

	// Level (scene 1)

	[Fact]
	public void HeldButtonsRunTheHeroThatWay()
	{
		// Holding right for 1 s should cover about 3 units, so the hero runs at roughly 3 units
		// per second. Half a second of left then gives 3 − 1.5 ≈ 1.5, and the sprite is flipped.
		Run("click new", "wait 0.1", "press right", "wait 1");
		Assert.InRange(Hero.transform.position.x, 2.8f, 3.2f);
		Assert.Equal((int)CharState.Run, Hero.GetComponent<Animator>().GetInteger("State"));
		Run("release right", "press left", "wait 0.5");
		Assert.InRange(Hero.transform.position.x, 1.3f, 1.7f);
		Assert.True(Hero.GetComponent<SpriteRenderer>().flipX);
	}

	[Fact]
	public void HeldJumpRisesUpTo3AndAHalfUnitsThenFallsBack()
	{
		Run("click new", "wait 0.1", "press jump");
		float top = 0f;
		// Samples the height every 0.1 s for 6 s with jump held and keeps the highest value. At
		// sample 10 (about 1 s in) the animator should still be in the Jump state.
		for (int i = 0; i < 60; i++) {
			Run("wait 0.1");
			top = System.Math.Max(top, Hero.transform.position.y);
			if (i == 10) Assert.Equal((int)CharState.Jump, Hero.GetComponent<Animator>().GetInteger("State"));
		}
		Assert.InRange(top, 3.4f, 3.7f);
		Run("release jump", "wait 3");
		Assert.InRange(Hero.transform.position.y, -0.01f, 0.01f);
	}

	[Fact]
	public void FireShootsABulletOnTheFacingSide()
	{
		Run("click new", "wait 0.1", "press fire", "wait 0.1");
		Bullet bullet = Find<Bullet>();
		// The first bullet spawns 1 to 2.5 units ahead of the hero at x 0. Half a second later it
		// is about 5 units further on, and one of the three ammo icons is hidden.
		Assert.InRange(bullet.transform.position.x, 1f, 2.5f);
		Assert.Equal(2, Hero.bullets);
		Assert.False(Find<BulletBar>().transform.GetChild(2).gameObject.activeSelf);
		Run("wait 0.5");
		Assert.InRange(bullet.transform.position.x, 6f, 7.5f);
		Run("press left", "wait 0.1", "release left", "press fire", "wait 0.1");
		// After a brief tap of left to turn around, a new bullet must appear within 3 units of the
		// hero, on the left side.
		Assert.Contains(Physics2D.OverlapCircleAll(Hero.transform.position, 3f), c => c.GetComponent<Bullet>() && c.transform.position.x < Hero.transform.position.x);
	}

	[Fact]
	public void AMonsterTouchHurtsTintsAndPushesTheHeroBack()
	{
		Continue(28.5f, 0f);
		// Walks right from x 28.5 into the monster and steps 0.02 s at a time until the first life
		// is lost.
		Run("press right");
		while (Hero.lives == 3) Run("wait 0.02");
		float x = Hero.transform.position.x;
		Run("release right", "wait 0.1");
		Assert.True(Hero.transform.position.x < x);
		Assert.Equal(2, Hero.lives);
		Assert.False(Find<LiveBar>().transform.GetChild(2).gameObject.activeSelf);
		// The hurt tint halves the green channel.
		Assert.Equal(0.5f, Hero.GetComponent<SpriteRenderer>().color.g);
		Assert.Contains("sound: hurt", output.ToString());
	}

	[Fact]
	public void AHeartBelowThreeLivesGivesOneBack()
	{
		Continue(13f, 0f);
		// Lives is the property setter, while lives is the field. The heart at about x 14 should
		// bring the hero from 2 back to 3 and be destroyed.
		Hero.Lives = 2;
		Run("press right", "wait 1");
		Assert.Equal(3, Hero.lives);
		Assert.Contains("sound: power up", output.ToString());
		Assert.False(Find<Heart>());
	}

	[Fact]
	public void PassingACheckpointSavesThePositionAndRaisesTheFlag()
	{
		Run("click new", "wait 0.1", "press right", "wait 4");
		// Four seconds of running (about 12 units) passes the checkpoint, so the saved x falls
		// between 8.5 and 10.5 and the saved y is 0.
		Assert.InRange(PlayerPrefs.GetFloat("x"), 8.5f, 10.5f);
		Assert.Equal(0f, PlayerPrefs.GetFloat("y"), 2);
		Assert.Equal("flag up", Find<Saver>().GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void FallingReloadsTheHeroAtTheCheckpointAndKillsAMonster()
	{
		Run("click new", "wait 0.1", "press left", "wait 4", "release left", "wait 8");
		// Two "scene 1 loaded" lines, one for the new game and one for the reload after falling
		// off the left edge. The hero is then back at the origin checkpoint.
		Assert.Equal(2, Count(output.ToString(), "scene 1 loaded"));
		Assert.InRange(Hero.transform.position.x, -0.1f, 0.1f);
		Assert.InRange(Hero.transform.position.y, -0.1f, 0.1f);
		// Drops the monster far below the level; it should be destroyed within 0.1 s.
		Find<Monster>().transform.position = new Vector3(30f, -120f);
		Run("wait 0.1");
		Assert.False(Find<Monster>());
	}

	[Fact]
	public void AHeroBulletKillsTheMonster()
	{
		Continue(20f, 0f);
		Run("press fire", "wait 1.5");
		Assert.False(Find<Monster>());
		Assert.Contains("sound: monster hurt", output.ToString());
	}

	[Fact]
	public void TheCameraSnapsToTheHeroFollowsAndStaysWhileHeld()
	{
		// The camera jumps straight to the hero's x on load instead of easing in. Two seconds of
		// running moves both by about 5 units. Once hold is set, the camera stays put while the
		// hero keeps going.
		Continue(100f, -87.15f);
		Transform camera = Find<CameraController>().transform;
		Assert.Equal(100f, camera.position.x, 1);
		Run("press right", "wait 2");
		Assert.InRange(camera.position.x, 104f, 106f);
		CameraController.hold = true;
		Run("wait 1");
		Assert.InRange(camera.position.x, 104f, 106f);
	}

	[Fact]
	public void PlayTimeIsCountedSavedAndResumed()
	{
		// Seeds 2 min 59.5 s. One second later the minute rolls over: min becomes 3 and sec is
		// about 0.5.
		PlayerPrefs.SetFloat("min", 2f);
		PlayerPrefs.SetFloat("sec", 59.5f);
		Continue(0f, 0f);
		Run("wait 1");
		Assert.Equal(3f, PlayerPrefs.GetFloat("min"));
		Assert.InRange(PlayerPrefs.GetFloat("sec"), 0.4f, 0.7f);
	}

	[Fact]
	public void TheInterstitialShowsOnThe15thLoadOfTheLevelOnly()
	{
		// Before each of the first 15 loads no interstitial has been printed. After the 15th there
		// is exactly one.
		for (int load = 1; load <= 15; load++) {
			Assert.DoesNotContain("ad: interstitial shown", output.ToString());
			Run("click new", "wait 0.1", "click pause", "click menu", "wait 0.1");
		}
		Assert.Equal(1, Count(output.ToString(), "ad: interstitial shown"));
	}

	[Fact]
	public void PauseStopsTimeAndInputUntilResumedAndExitsToTheMenu()
	{
		// Input given while paused is ignored. Time.timeScale is 0, the hero stays at the origin
		// and the saved seconds do not change over a further second.
		Run("click new", "wait 0.1", "click pause", "press right", "press jump", "wait 1");
		float sec = PlayerPrefs.GetFloat("sec");
		Run("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find<PauseMenu>().pauseMenuUI.activeSelf);
		Assert.InRange(Hero.transform.position.x, -0.1f, 0.1f);
		Assert.InRange(Hero.transform.position.y, -0.1f, 0.1f);
		Assert.Equal(sec, PlayerPrefs.GetFloat("sec"));
		Run("slide 0.3", "wait 0.1");
		Assert.Equal(0.3f, AudioListener.volume);
		// Right is still held after resuming, so one second of running takes the hero to about x
		// 3. Leaving through the menu restores a time scale of 1.
		Run("click resume", "release jump", "wait 1");
		Assert.InRange(Hero.transform.position.x, 2.5f, 3.5f);
		Run("click pause", "click menu", "wait 0.1");
		Assert.Equal(0, Engine.scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheStoneSectionSealsLocksDropsStonesThenOpens()
	{
		Continue(291f, -87.15f);
		Hero.lives = 100;
		Run("press right", "wait 0.5", "release right");
		// Entering the section fills all three cells of the column at x 290.647 (y −84.648,
		// −85.648, −86.648, one unit apart). It also locks the camera at x 301.56.
		Assert.Equal(3, new[] { -84.648f, -85.648f, -86.648f }.Count(y => At(290.647f, y).Any(c => c.GetComponent<Block>())));
		Assert.True(CameraController.hold);
		Assert.Equal(301.56f, Find<CameraController>().transform.position.x);
		Run("wait 2");
		Assert.True(Find<Stone>());
		// Stones fall within the first 2 s. At 24 s the far wall at x 312 is still shut, and by 26
		// s it is gone and the camera is released.
		Run("wait 22");
		Assert.True(CameraController.hold);
		Assert.Contains(At(312f, -85.648f), c => c.GetComponent<Block>());
		Run("wait 2");
		Assert.False(CameraController.hold);
		Assert.False(At(312f, -85.648f).Any());
	}

	[Fact]
	public void TheBossFightSealsTheArenaAndEndsWhenHeroBulletsKillTheBoss()
	{
		Continue(318f, -87.15f);
		Hero.lives = 100;
		Run("press right", "wait 1.5", "release right");
		Assert.Contains("music: boss music", output.ToString());
		Assert.Contains(At(320.66f, -85.652f), c => c.GetComponent<Block>());
		Assert.True(CameraController.hold);
		Assert.True(Boss.bossActive);
		Run("wait 4");
		Assert.NotEqual(-80f, Find<Boss>().transform.position.y);
		Assert.True(output.ToString().Contains("sound: boss shot") || output.ToString().Contains("sound: spike"));
		// Keeps firing every 0.4 s, for at most 400 rounds, until the boss is gone. Exactly 8
		// boss-hurt sounds show it takes eight hits to kill.
		for (int i = 0; i < 400 && Find<Boss>(); i++) Run("press fire", "wait 0.4");
		Assert.False(Find<Boss>());
		Assert.Equal(8, Count(output.ToString(), "sound: boss hurt"));
		Assert.False(CameraController.hold);
		Assert.False(At(352f, -85.648f).Any());
	}

	[Fact]
	public void ReachingBobReportsTheTimeAndShowsTheWinScreen()
	{
		PlayerPrefs.SetFloat("min", 3f);
		PlayerPrefs.SetFloat("sec", 10f);
		Continue(356f, -87.15f);
		Run("press right", "wait 1");
		// The saved time is 3:10, or 190 s. The pattern accepts six-digit scores from 190000 to
		// 199999, which fits that time counted in thousandths of a second plus the short walk.
		Assert.Matches("play games: score 19\\d{4} to ", output.ToString());
		Assert.Equal(4, Count(output.ToString(), "play games: achievement"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find<Bob>().winUI.activeSelf);
		// The win text begins with the play time as minutes:seconds, here 3:10, and the game stays
		// frozen until "click win" returns to the menu.
		Assert.StartsWith("Время: 3:10", Find<Bob>().gameTime.text);
		Run("click win", "wait 0.1");
		Assert.Equal(0, Engine.scene);
		Assert.Equal(1f, Time.timeScale);
	}

	// The rules the jobs rest on

	[Fact]
	public void LivesCapAtThreeSoAHeartStaysAtFullLives()
	{
		Continue(13f, 0f);
		// Setting 4 through the property is clamped to 3. At full lives the heart is not picked up
		// and plays no sound.
		Hero.Lives = 4;
		Assert.Equal(3, Hero.lives);
		Run("press right", "wait 1");
		Assert.True(Find<Heart>());
		Assert.DoesNotContain("sound: power up", output.ToString());
	}

	[Fact]
	public void FiringWaitsForTheRateAndTheReload()
	{
		// A second fire 0.1 s after the first is refused by the fire rate, so two bullets remain.
		// Emptying to 0 hides the first icon. The refill to 3 comes only after more than 1.5 s,
		// and it plays the reload sound.
		Run("click new", "wait 0.1", "press fire", "wait 0.1", "press fire", "wait 0.1");
		Assert.Equal(2, Hero.bullets);
		Run("wait 0.3", "press fire", "wait 0.5");
		Assert.Equal(0, Hero.bullets);
		Assert.False(Find<BulletBar>().transform.GetChild(0).gameObject.activeSelf);
		Run("press fire", "wait 1.5");
		Assert.Equal(0, Hero.bullets);
		Run("wait 0.5");
		Assert.Equal(3, Hero.bullets);
		Assert.True(Find<BulletBar>().transform.GetChild(2).gameObject.activeSelf);
		Assert.Contains("sound: reload", output.ToString());
		Run("wait 0.5");
		Assert.Equal(3, Hero.bullets);
	}

	[Fact]
	public void HitsWithinHalfASecondDoNotCountAndTheThirdKillsTheHero()
	{
		// Starting from 48 deaths, the loop checks deaths 49 and 50. The achievement line count
		// (deaths − 49) is 0 after the 49th death and 1 after the 50th.
		PlayerPrefs.SetInt("deaths", 48);
		Continue(28.5f, 0f);
		for (int deaths = 49; deaths <= 50; deaths++) {
			Run("press right");
			while (Hero.lives == 3) Run("wait 0.02");
			// Staying in contact for another 0.4 s still leaves 2 lives, because further hits
			// within half a second do not count.
			Run("wait 0.2", "release right", "wait 0.2");
			Assert.Equal(2, Hero.lives);
			Run("wait 1");
			Assert.Equal(deaths, PlayerPrefs.GetInt("deaths"));
			Assert.InRange(Hero.transform.position.x, 28.4f, 28.6f);
			Assert.Equal(3, Hero.lives);
			Assert.Equal(deaths - 49, Count(output.ToString(), "play games: achievement ACHIEVEMENT_ID_PLACEHOLDER 100"));
		}
	}

	[Fact]
	public void AStoneSpikesAndTheBossEachTakeALife()
	{
		Continue(340f, -87.15f);
		// A stone dropped from y −80 onto the hero costs one life and is destroyed. Spikes placed
		// at the hero then cost another. After waiting out the hurt window, touching the boss
		// takes the last life and records one death.
		Object.Instantiate(Resources.Load<Stone>("Stone"), new Vector3(340f, -80f, 0f), new Quaternion());
		Run("wait 3.5");
		Assert.Equal(2, Hero.lives);
		Assert.False(Find<Stone>());
		GameObject spikes = Find<Boss>().downSpikes;
		spikes.SetActive(true);
		spikes.transform.position = new Vector3(336f, -86.65f);
		Run("wait 0.1");
		spikes.SetActive(false);
		Assert.Equal(1, Hero.lives);
		Run("wait 3");
		Find<Boss>().transform.position = new Vector3(340f, -86f);
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
	}

	[Fact]
	public void TwoJumpsAtMostABlockOverheadEndsTheRiseAndFallSpeedIsCapped()
	{
		Run("click new", "wait 0.1");
		// Three press-and-release cycles give only two jump sounds, which shows the limit is two
		// jumps.
		for (int i = 0; i < 3; i++) Run("press jump", "wait 0.5", "release jump", "wait 0.1");
		Assert.Equal(2, Count(output.ToString(), "sound: jump"));
		Run("wait 3");
		// A block 3.6 units overhead stops a held jump, so the hero stays below 0.5.
		Object.Instantiate(Resources.Load<Block>("Block"), new Vector3(0f, 3.6f, 0f), new Quaternion());
		Run("press jump", "wait 2");
		Assert.True(Hero.transform.position.y < 0.5f);
		Run("release jump", "wait 2");
		// A jump sets the vertical speed to exactly 10. Teleporting the hero to x −20, off the
		// left edge, and falling for 4 s shows the fall speed levels off at −25.
		Hero.mJump();
		Assert.Equal(10f, Hero.GetComponent<Rigidbody2D>().velocity.y);
		Hero.transform.position = new Vector3(-20f, 0f);
		Run("wait 4");
		Assert.Equal(-25f, Hero.GetComponent<Rigidbody2D>().velocity.y, 0.5f);
	}

	[Fact]
	public void OnlyHeroBulletsHurtTheBossAndNotWithinOneAndAHalfSeconds()
	{
		Continue(20f, 0f);
		Bullet prefab = Resources.Load<Bullet>("Bullet");
		Vector3 boss = Find<Boss>().transform.position;
		// A bullet flagged as the boss's own does no damage to the boss.
		Object.Instantiate(prefab, boss, new Quaternion()).Boss = true;
		Run("wait 0.1");
		Assert.DoesNotContain("sound: boss hurt", output.ToString());
		// Two hero bullets 0.5 s apart give only one hurt, with the green channel halved. About 2
		// s after the first hit, a third bullet lands because the 1.5 s immunity has ended.
		for (int i = 0; i < 2; i++) {
			Object.Instantiate(prefab, boss, new Quaternion()).BulletCharacter = true;
			Run("wait 0.5");
		}
		Assert.Equal(1, Count(output.ToString(), "sound: boss hurt"));
		Assert.Equal(0.5f, Find<Boss>().GetComponent<SpriteRenderer>().color.g);
		Run("wait 1");
		Object.Instantiate(prefab, boss, new Quaternion()).BulletCharacter = true;
		Run("wait 0.1");
		Assert.Equal(2, Count(output.ToString(), "sound: boss hurt"));
	}

	[Fact]
	public void FinishingAtSixMinutesEarnsOnlyTheUnderEightAchievement()
	{
		PlayerPrefs.SetFloat("min", 6f);
		Continue(356f, -87.15f);
		Run("press right", "wait 1");
		// Finishing at six minutes gives 2 achievements, where 3:10 gave 4, and one of them must
		// be this exact ID.
		Assert.Equal(2, Count(output.ToString(), "play games: achievement"));
		Assert.Contains("play games: achievement CgkIkra2pMAUEAIQBQ 100", output.ToString());
	}
}
