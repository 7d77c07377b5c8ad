/*
 * Drives the game through a simulated host, one frame at a time. Each test starts from a cleared
 * host with a fixed random seed and a 640x960 screen, loads level 1 and turns off the player's
 * emitter, so only the bullets a test makes are in play. Time moves forward in fixed 1/60 s steps
 * through Host.Frame. Assertions read component state, the objects listed in Host.objects,
 * PlayerPrefs and GameManager's static fields. Objects come either from the "My" pool, where a
 * despawned one can be handed back by a later spawn, or from plain instantiation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this setup runs before every test. The Player
	/// only exists after level 1 is loaded, so its emitter can only be disabled after the load.
	/// </summary>
	public GameTests()
	{
		Host.Clear();
		Random.seed = 7;
		Screen.SetResolution(640, 960, true);
		Host.levels[1] = GameScene.Build;
		Host.Load(1);
		Find("Player").GetComponent<PlayerEmitter>().enabled = false;
	}

	static void Run(float seconds)
	{
		// Steps whole frames at 60 per second and rounds a fraction up. Run(2) steps 120 frames.
		// Run(0.02f) gives about 1.2, and both i = 0 and i = 1 are below that, so it steps 2
		// frames.
		for (int i = 0; i < seconds * 60; i++) Host.Frame(1 / 60f);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }

	static T Spawn<T>(Transform prefab, float x) where T : Component
	{
		return PoolManager.Pools["My"].Spawn(prefab, new Vector3(x, 0, 0), new Quaternion()).GetComponent<T>();
	}

	static T Make<T>(GameObject prefab, Vector3 at) where T : Component
	{
		// Instantiate returns Object, so the cast is needed before GetComponent. Objects made here
		// don't come from the pool.
		return ((GameObject)Object.Instantiate(prefab, at, new Quaternion())).GetComponent<T>();
	}

	/// <summary>
	/// Only active objects with exactly this name are counted, so despawned pool members are not
	/// counted.
	/// </summary>
	static int Count(string name) { return Host.objects.Count(o => o.name == name && o.activeInHierarchy); }

	[Fact]
	public void BossWaitsForItsDistanceThenArrives()
	{
		// The first frames create Boss01 and set its switch time, which may be any value from
		// 15000 to 17999.
		Run(0.1f);
		Boss01 boss = Find("Boss01").GetComponent<Boss01>();
		float time = boss.GetComponent<BossSwitch>().time;
		Assert.InRange(time, 15000, 17999);
		// With mi 100 short of the switch time the boss must stay off. One past it, two seconds
		// are enough for the boss to arrive at y = 1.5.
		GameManager.mi = time - 100;
		Run(0.1f);
		Assert.False(boss.enabled);
		Assert.False(GameManager.bossSwitch);
		GameManager.mi = time + 1;
		Run(2);
		Assert.True(boss.enabled);
		Assert.Equal(1.5f, boss.transform.position.y);
		Assert.True(GameManager.bossSwitch);
	}

	[Fact]
	public void BossStrafesFiresEveryTwoSecondsAndHoldsStillAt150()
	{
		GameManager.mi = 20000;
		// Steps at most 300 frames (5 s) until the first BossBullet exists, so the timings below
		// count from a shot and not from the boss's arrival.
		for (int i = 0; i < 300 && Count("BossBullet") == 0; i++) Host.Frame(1 / 60f);
		Boss01 boss = Find("Boss01").GetComponent<Boss01>();
		UISprite sprite = boss.BossSprite.GetComponent<UISprite>();
		Assert.Equal(1.5f, boss.transform.position.y);
		// Counting from the shot, the sprite is Off at 0.5 s and On at 1.5 s. By 2.05 s a second
		// bullet is active, which makes the two-second cycle.
		Run(0.5f);
		Assert.Equal("Boss01Off", sprite.spriteName);
		Run(1);
		Assert.Equal("Boss01On", sprite.spriteName);
		Run(0.55f);
		Assert.Equal(2, Count("BossBullet"));
		List<float> xs = new List<float>();
		// Over three seconds the x positions must reach exactly -1 and 1, so the strafe stops at
		// both edges.
		for (int i = 0; i < 180; i++)
		{
			Host.Frame(1 / 60f);
			xs.Add(boss.transform.position.x);
		}
		Assert.Equal(-1, xs.Min());
		Assert.Equal(1, xs.Max());
		// At 150 lives the boss holds still. After 2 s to settle, one more second leaves x
		// unchanged and at an edge, and the Hp bar's x scale is 30.
		boss.lives = 150;
		Run(2);
		float x = boss.transform.position.x;
		Run(1);
		Assert.Equal(x, boss.transform.position.x);
		Assert.Equal(1, System.Math.Abs(x));
		Assert.Equal(30, boss.Hp.localScale.x);
	}

	[Fact]
	public void BossTakesBothPowersThenBurstsAndGoes()
	{
		GameManager.mi = 20000;
		Run(1.8f);
		Boss01 boss = Find("Boss01").GetComponent<Boss01>();
		// A super bullet made at the boss's position hits within 3 frames, which leaves 180 lives
		// and starts the boss's sound.
		Make<Bullet>(GameScene.superBullet, boss.transform.position);
		Run(0.05f);
		Assert.Equal(180, boss.lives);
		Assert.True(boss.audio.isPlaying);
		// Setting lives to zero starts the death on the next frames: the Noise shake turns on, the
		// collider turns off and one Screw drops.
		boss.lives = 0;
		Run(0.05f);
		Assert.True(boss.GetComponent<Noise>().enabled);
		Assert.False(boss.collider.enabled);
		Assert.Equal(1, Count("Screw"));
		// After 4 s the boss is gone and bossSwitch is cleared. It has dropped 4 to 7 screws, and
		// there is one more BaoZha than there are screws.
		Run(4);
		Assert.Null(Find("Boss01"));
		Assert.False(GameManager.bossSwitch);
		Assert.InRange(Count("Screw"), 4, 7);
		Assert.Equal(Count("Screw") + 1, Count("BaoZha"));
	}

	[Fact]
	public void MissileWarningPlacesItselfAndPulsesFasterAsTheMissileNears()
	{
		// The spawn is at x = 0, but the warning places itself at y = 2.7 with x inside ±1.6, and
		// its rocket is 10 to 24 units above it.
		DiRenDaoDan warning = Spawn<DiRenDaoDan>(GameScene.missile, 0);
		Transform rocket = warning.daoDan;
		Assert.Equal(2.7f, warning.transform.position.y);
		Assert.InRange(warning.transform.position.x, -1.6f, 1.6f);
		Assert.InRange(rocket.position.y - 2.7f, 10, 24);
		// The rocket is frozen so its distance stays fixed while the label and the pulses are
		// measured.
		rocket.GetComponent<DiRenDaoDanSpeed>().moveSpeed = 0;
		rocket.GetComponent<Noise>().enabled = false;
		Host.Frame(1 / 60f);
		// The label is the rocket's height above 2.7, rounded to a whole number, with an M after
		// it. A rocket at 17.9 gives "15M".
		Assert.Equal((rocket.position.y - 2.7f).ToString("0") + "M", warning.GetComponentInChildren<UILabel>().text);
		int far = Pulses(warning);
		Assert.True(warning.audio.isPlaying);
		// At 7.7 the rocket is 5 above the warning, and more pulses in the next 2 s show the pulse
		// rate rising as the rocket nears.
		rocket.position = new Vector3(rocket.position.x, 7.7f, 0);
		Assert.True(Pulses(warning) > far);
	}

	/// <summary>
	/// Counts each time the warning's x scale rises above 1 within 120 frames. The scale is read
	/// before each frame, so a pulse counts once however long it stays large.
	/// </summary>
	static int Pulses(DiRenDaoDan warning)
	{
		int pulses = 0;
		for (int i = 0; i < 120; i++)
		{
			bool big = warning.Warning.localScale.x > 1;
			Host.Frame(1 / 60f);
			if (!big && warning.Warning.localScale.x > 1) pulses++;
		}
		return pulses;
	}

	[Fact]
	public void MissileWarningShrinksOncePassedAndGoesWithTheMissile()
	{
		DiRenDaoDan warning = Spawn<DiRenDaoDan>(GameScene.missile, 0);
		// With the rocket at y = 2, below the warning's 2.7, the warning shrinks to zero and goes
		// silent. At y = -4.5 the whole warning deactivates.
		warning.daoDan.position = new Vector3(0, 2, 0);
		Run(0.2f);
		Assert.Equal(Vector3.zero, warning.Warning.localScale);
		Assert.False(warning.audio.isPlaying);
		warning.daoDan.position = new Vector3(0, -4.5f, 0);
		Run(0.05f);
		Assert.False(warning.gameObject.activeSelf);
	}

	[Fact]
	public void MissileFallsSoundsOnceAndStopsShakingOnThePlayer()
	{
		DiRenDaoDanSpeed rocket = Spawn<DiRenDaoDan>(GameScene.missile, 0).daoDan.GetComponent<DiRenDaoDanSpeed>();
		rocket.transform.position = new Vector3(1, 3.3f, 0);
		// With speedUp at 2, the rocket falls from 3.3 to between 2 and 2.2 in 0.1 s and its sound
		// starts.
		GameManager.speedUp = 2;
		Run(0.1f);
		Assert.InRange(rocket.transform.position.y, 2, 2.2f);
		Assert.True(rocket.audio.isPlaying);
		// The sound is stopped by hand before isGameOver is set, to check that it doesn't start
		// again and that the rocket keeps its height while the game is over.
		rocket.audio.Stop();
		GameManager.isGameOver = true;
		Run(0.1f);
		Assert.InRange(rocket.transform.position.y, 2, 2.2f);
		Assert.False(rocket.audio.isPlaying);
		// Once the rocket is on the player, its Noise shake must end.
		rocket.transform.position = Find("Player").transform.position;
		Run(0.05f);
		Assert.False(rocket.GetComponent<Noise>().enabled);
	}

	[Fact]
	public void EnemyMovesShowsItsLivesAndComesBackFromThePool()
	{
		// Spawned at x = 1.5, the enemy starts at y = 3.7 and is at 2.7 one second later, to two
		// decimals. Its hp bar stays hidden until it is hit.
		DiRenLifes enemy = Spawn<DiRenLifes>(GameScene.enemy, 1.5f);
		Assert.Equal(3.7f, enemy.transform.position.y);
		Run(1);
		Assert.Equal(2.7f, enemy.transform.position.y, 2);
		Assert.False(enemy.hp.activeSelf);
		// A normal bullet hit plays the enemy's sound and starts its shake, which ends within 0.2
		// s.
		Make<Bullet>(GameScene.bullet, enemy.transform.position);
		Run(0.05f);
		Assert.True(enemy.audio.isPlaying);
		Assert.True(enemy.GetComponent<Noise>().enabled);
		Run(0.15f);
		Assert.False(enemy.GetComponent<Noise>().enabled);
		enemy.SubLive(5);
		Run(0.05f);
		Assert.Equal(0.5f, enemy.hp.GetComponent<UISlider>().sliderValue);
		// At y = -4.19 the enemy despawns with its lives reset to 30. The next spawn from the pool
		// is the same instance, placed back at y = 3.7.
		enemy.transform.position = new Vector3(1.5f, -4.19f, 0);
		Run(0.05f);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(30, enemy.lives);
		Assert.Same(enemy, Spawn<DiRenLifes>(GameScene.enemy, 1));
		Assert.Equal(3.7f, enemy.transform.position.y);
	}

	[Fact]
	public void EnemyRammedOnlyWhileSprintingAndDiesWhenStill()
	{
		DiRenLifes enemy = Spawn<DiRenLifes>(GameScene.enemy, 0);
		// High lives and a tiny speed keep the enemy alive and in place. Touching the player costs
		// nothing at normal speed, but with speedUp at 2 it costs 200 lives (1000 down to 800).
		enemy.lives = 1000;
		enemy.moveSpeed = 0.001f;
		Run(0.05f);
		enemy.transform.position = Find("Player").transform.position;
		Run(0.05f);
		Assert.Equal(1000, enemy.lives);
		enemy.transform.position = Vector3.zero;
		GameManager.speedUp = 2;
		Run(0.05f);
		enemy.transform.position = Find("Player").transform.position;
		Run(0.05f);
		Assert.Equal(800, enemy.lives);
		// Once its speed is 0, the enemy deactivates within 0.55 s.
		enemy.moveSpeed = 0;
		Run(0.55f);
		Assert.False(enemy.gameObject.activeSelf);
	}

	[Fact]
	public void EnemyDeathScoresDropsAndBombs()
	{
		// With scoreLevel 2, killing the bomb enemy adds 20 to the score while its pop-up shows
		// the base 10 (10 x 2 = 20). The kill also leaves one Dead, one BaoZha and a Middle shake.
		GameManager.scoreLevel = 2;
		DiRenLifes enemy = Spawn<DiRenLifes>(GameScene.boomb, 1.5f);
		Run(0.05f);
		enemy.SubLive(30);
		Run(0.05f);
		Assert.Equal(20, GameManager.score);
		Assert.Equal(10, Find("DiRenScore").GetComponent<DiRenScore>().score);
		Assert.Equal(1, Count("Dead"));
		Assert.Equal(1, Count("BaoZha"));
		Assert.True(Find("Middle").GetComponent<Noise>().enabled);
		Assert.False(enemy.gameObject.activeSelf);
	}

	[Fact]
	public void DropRollGivesOneDropOfEachRange()
	{
		HashSet<string> seen = new HashSet<string>();
		// Runs at most 600 kills and stops once all three drop names are seen. With targerInt 50
		// and the screw30 items, each kill must drop exactly one of them.
		for (int i = 0; i < 600 && seen.Count < 3; i++)
		{
			DiRenLifes enemy = Spawn<DiRenLifes>(GameScene.enemy, 1.5f);
			enemy.targerInt = 50;
			enemy.items = enemy.screw30;
			Host.Frame(1 / 60f);
			string[] drops = { "Screw", "Screw03", "Screw30" };
			// Earlier drops stay active, so comparing counts before and after each kill shows
			// which drop is new.
			int[] before = drops.Select(Count).ToArray();
			enemy.SubLive(enemy.lives);
			Host.Frame(1 / 60f);
			string[] dropped = drops.Where((d, n) => Count(d) > before[n]).ToArray();
			Assert.Single(dropped);
			seen.Add(dropped[0]);
		}
		Assert.Equal(3, seen.Count);
	}

	[Fact]
	public void BoxDropsAScrewAHitThenDiesAndComesBackWhole()
	{
		DiRenLifes box = Spawn<DiRenLifes>(GameScene.box, 1.5f);
		Run(0.05f);
		int hits = 0;
		// Hits the box for 20 until it deactivates, at most 5 times. Every hit but the last leaves
		// one Screw20, so 2 or 3 screws mean 3 or 4 hits, and no score is given.
		for (; hits < 5 && box.gameObject.activeSelf; hits++)
		{
			box.SubLive(20);
			Run(0.05f);
		}
		Assert.InRange(Count("Screw20"), 2, 3);
		Assert.Equal(Count("Screw20") + 1, hits);
		Assert.Equal(1, Count("Dead"));
		Assert.Equal(0, GameManager.score);
		// The new spawn hands back the same box with 20 lives, and the Screw20 count is unchanged,
		// so respawning drops nothing.
		Spawn<DiRenLifes>(GameScene.box, 1.5f);
		Run(0.05f);
		Assert.Equal(20, box.lives);
		Assert.Equal(hits - 1, Count("Screw20"));
	}

	[Fact]
	public void ScorePopUpShowsTheLevelAndRestartsEachSpawn()
	{
		Transform prefab = GameScene.enemy.GetComponent<DiRenLifes>().DiRenScore;
		DiRenScore popUp = Spawn<DiRenScore>(prefab, 0);
		// The label first shows the raw 10. Once scoreLevel is 3 it shows "10x3", and ItemScale is
		// at state 2.
		popUp.score = 10;
		Run(0.05f);
		Assert.Equal("10", popUp.GetComponentInChildren<UILabel>().text);
		GameManager.scoreLevel = 3;
		Run(0.3f);
		Assert.Equal("10x3", popUp.GetComponentInChildren<UILabel>().text);
		Assert.Equal(2, popUp.GetComponent<ItemScale>().state);
		Run(1.7f);
		Assert.False(popUp.gameObject.activeSelf);
		// After 2 s in total the pop-up despawns. Spawning again gives the same object with
		// ItemScale back at state 1.
		Assert.Same(popUp, Spawn<DiRenScore>(prefab, 0));
		Assert.Equal(1, popUp.GetComponent<ItemScale>().state);
	}

	[Fact]
	public void DeadEnemyDarkensAfterAFifthOfASecond()
	{
		UISprite sprite = Make<DiRenDead>(GameScene.dead, Vector3.zero).GetComponentInChildren<UISprite>();
		// At 0.15 s red is still 1. By 0.45 s green is about 0.5 (to one decimal) while alpha
		// stays 1.
		Run(0.15f);
		Assert.Equal(1, sprite.color.r);
		Run(0.3f);
		Assert.Equal(0.5f, sprite.color.g, 1);
		Assert.Equal(1, sprite.color.a);
	}

	[Fact]
	public void ExplosionScalesInFadesAndReplaysOnW()
	{
		cartoonBoom boom = Make<cartoonBoom>(GameScene.baoZha, Vector3.zero);
		UISprite light = boom.lightSprite.GetComponent<UISprite>();
		Run(0.05f);
		Assert.True(boom.audio.isPlaying);
		Assert.InRange(boom.boom.transform.eulerAngles.z, -30, 30);
		Assert.True(boom.light.transform.localScale.x < 1);
		Run(0.3f);
		Assert.Equal(1, light.alpha);
		Run(0.3f);
		Assert.True(light.alpha < 1);
		// Pressing w replays the effect: the light's alpha is back to 1 and its ItemScale at state
		// 1.
		Host.Press("w");
		Run(0.02f);
		Assert.Equal(1, light.alpha);
		Assert.Equal(1, boom.light.GetComponent<ItemScale>().state);
	}

	[Fact]
	public void EmitterFitsTheScreenElseGlobal()
	{
		// Each resolution reloads level 1, and the string check passes only if its one expected
		// object exists. 500x500 matches none of the listed sizes and gets "Global".
		foreach ((int width, int height, string on) in new[] { (640, 960, "iphone4"), (640, 1136, "iphone5"), (1536, 2048, "ipad"), (500, 500, "Global") })
		{
			Screen.SetResolution(width, height, true);
			Host.Load(1);
			Run(0.02f);
			Assert.Equal(on, string.Join(",", new[] { "iphone4", "iphone5", "ipad", "Global" }.Where(n => Find(n))));
		}
	}

	[Fact]
	public void FreeButtonsPayOnceEach()
	{
		GameObject menu = Find("GameOver");
		Run(0.02f);
		// The first two free buttons together add 1000, open one address each in click order, and
		// remove the first button. The revive button then adds 2000 more (3000 in all) and
		// disappears.
		menu.SendMessage("OnfacebookButtonClick");
		menu.SendMessage("OnTwitterButtonClick");
		Run(0.02f);
		Assert.Equal(1000, PlayerPrefs.GetInt("screwCount"));
		Assert.Equal(new[] { "http://social-page.example/studio-game", "https://shortposts.example/studio-game" }, Host.urls);
		Assert.Null(Find("facebook"));
		Assert.NotNull(Find("rewive"));
		menu.SendMessage("OnRewiveButtonClick");
		Run(0.02f);
		Assert.Equal(3000, PlayerPrefs.GetInt("screwCount"));
		Assert.Null(Find("rewive"));
	}

	[Fact]
	public void FreeButtonsPayNothingTwiceAndOpenNothingForAnotherFont()
	{
		GameObject menu = Find("GameOver");
		// With font 2 a click pays 500 but opens nothing. Clicking again with font 1 opens one
		// address but pays nothing more.
		PlayerPrefs.SetInt("font", 2);
		menu.SendMessage("OnTwitterButtonClick");
		Assert.Empty(Host.urls);
		Assert.Equal(500, PlayerPrefs.GetInt("screwCount"));
		PlayerPrefs.SetInt("font", 1);
		menu.SendMessage("OnTwitterButtonClick");
		Assert.Equal("http://forum.example/f?kw=studiogame", Host.urls.Single());
		Assert.Equal(500, PlayerPrefs.GetInt("screwCount"));
	}

	[Fact]
	public void GameOverMenuShopRestartMenuAndTheMKey()
	{
		GameObject menu = Find("GameOver");
		// After m and the shop click, screwCount is 100000, the menu sound plays, the Shop sits at
		// y = 0 and the background ItemScale is at state 2.
		Host.Press("m");
		menu.SendMessage("OnShopButtonClick");
		Run(1);
		Assert.Equal(100000, PlayerPrefs.GetInt("screwCount"));
		Assert.True(menu.audio.isPlaying);
		Assert.Equal(0, Find("Shop").transform.position.y);
		Assert.Equal(2, Find("BlackGround01").GetComponent<ItemScale>().state);
		// Restart fades BlackAll to about half alpha by 0.25 s. By 0.75 s level 1 has reloaded
		// with a new GameOver and mi near 0. The menu button then loads level 0 with no objects
		// left.
		menu.SendMessage("OnRestartButtonClick");
		Run(0.25f);
		Assert.Equal(0.5f, Find("BlackAll").GetComponent<UISprite>().alpha, 1);
		Run(0.5f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(menu, Find("GameOver"));
		Assert.InRange(GameManager.mi, 0, 200);
		Find("GameOver").SendMessage("OnMenuButtonClick");
		Run(0.6f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Host.objects);
	}

	[Fact]
	public void PlayerSteersToThePointRestsAndStandsUp()
	{
		Transform player = Find("Player").transform;
		Transform point = Find("MoveControler").transform;
		// The player tilts while moving toward x = 1 and is within 0.15 of it by 0.3 s. It then
		// stops and is back to zero rotation by 0.6 s.
		point.position = new Vector3(1, -3, 0);
		Run(0.1f);
		Assert.NotEqual(0, player.eulerAngles.z);
		Run(0.2f);
		float x = player.position.x;
		Assert.InRange(1 - x, 0, 0.15f);
		Assert.NotEqual(0, player.eulerAngles.z);
		Run(0.3f);
		Assert.Equal(x, player.position.x);
		Assert.Equal(Vector3.zero, player.eulerAngles);
	}

	[Fact]
	public void PlayerIconFollowsTheUpgrade()
	{
		UISprite icon = Find("PlayerIcon").GetComponent<UISprite>();
		Run(0.02f);
		Assert.Equal("Player02Normal", icon.spriteName);
		PlayerPrefs.SetInt("player02Bullet_small", 1);
		Run(0.02f);
		Assert.Equal("Player0202Normal", icon.spriteName);
	}

	[Fact]
	public void MagnetSoundsOnceAndEndsAfterItsTime()
	{
		PlayerCiLi magnet = Find("Player").GetComponent<PlayerCiLi>();
		// Setting state to 1 turns on CiLi and its sound and sets isCili. Stopping the sound
		// checks that it isn't replayed during ciliTimeMax. After that the magnet ends, and a new
		// state of 1 plays the sound again.
		magnet.state = 1;
		Run(0.02f);
		Assert.True(magnet.CiLi.activeSelf);
		Assert.True(magnet.CiLi.audio.isPlaying);
		Assert.True(GameManager.isCili);
		magnet.CiLi.audio.Stop();
		Run(GameManager.ciliTimeMax - 0.1f);
		Assert.False(magnet.CiLi.audio.isPlaying);
		Assert.True(GameManager.isCili);
		Run(0.2f);
		Assert.False(magnet.CiLi.activeSelf);
		Assert.False(GameManager.isCili);
		magnet.state = 1;
		Run(0.02f);
		Assert.True(magnet.CiLi.audio.isPlaying);
	}

	[Fact]
	public void PlayerDeathShakesAndLeavesItsWreck()
	{
		// The wreck starts the Middle shake. Within 0.5 s PlayerDead is gone and Dead01 stands at
		// its position.
		Make<PlayerDead>(GameScene.playerDead, new Vector3(1, 1, 0));
		Run(0.02f);
		Assert.True(Find("Middle").GetComponent<Noise>().enabled);
		Run(0.5f);
		Assert.Null(Find("PlayerDead"));
		Assert.Equal(new Vector3(1, 1, 0), Find("Dead01").transform.position);
	}

	[Fact]
	public void ItemsKickFallAndGoBackToThePool()
	{
		s_Item item = Spawn<s_Item>(GameScene.item, 1.5f);
		// A new item is kicked upward with a spin, then falls and goes back to the pool within
		// about 2 s.
		Run(0.2f);
		Assert.True(item.transform.position.y > 0);
		Assert.NotEqual(0, item.transform.eulerAngles.x);
		Run(2);
		Assert.False(item.gameObject.activeSelf);
	}

	[Fact]
	public void ItemSpawnedUnderTheMagnetGetsNoKickAndIsDrawnIn()
	{
		// While the magnet is on, a new item gets no kick and no gravity and moves toward the
		// player.
		Find("Player").GetComponent<PlayerCiLi>().state = 1;
		Run(0.02f);
		s_Item item = Spawn<s_Item>(GameScene.item, 1.5f);
		Run(0.1f);
		Assert.True(item.transform.position.y < 0);
		Assert.False(item.rigidbody.useGravity);
		Assert.True(item.transform.position.x < 1.5f);
	}

	[Fact]
	public void ItemsOfEachKindStartTheirSkillWithItsWarning()
	{
		GameObject player = Find("Player");
		SkillWarnings skill = Find("SkillWarning").GetComponent<SkillWarnings>();
		HashSet<string> seen = new HashSet<string>();
		// Runs at most 40 items and stops once four kinds are seen. Each item is collected on
		// touch, shows its own sprite as the warning and turns on its own skill. Waiting 2 s lets
		// the warning close, and the skills are reset so the next kind is checked alone.
		for (int i = 0; i < 40 && seen.Count < 4; i++)
		{
			s_Item item = Spawn<s_Item>(GameScene.item, 1.5f);
			string kind = item.GetComponentInChildren<UISprite>().spriteName;
			Assert.Equal(kind == "ScoreLevel" ? "ScoreLevel" : "Untagged", item.tag);
			item.transform.position = player.transform.position;
			Run(0.05f);
			Assert.False(item.gameObject.activeSelf);
			Assert.Equal(kind, skill.warning.GetComponent<UISprite>().spriteName);
			Assert.True(kind == "XiTieShi" ? skill.isMagnet && player.GetComponent<PlayerCiLi>().state == 1
				: kind == "Oil" ? skill.isSprint && GameManager.speedUp > 1
				: kind == "ScoreLevel" ? skill.isMoreScore
				: skill.isPowerUp && player.GetComponent<PlayerEmitter>().superBulletSwitch);
			seen.Add(kind);
			Run(2);
			Assert.False(skill.warning.activeSelf);
			player.GetComponent<PlayerCiLi>().state = 0;
			player.GetComponent<PlayerEmitter>().superBulletSwitch = false;
		}
		Assert.Equal(4, seen.Count);
	}
}
