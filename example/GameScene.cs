// The game scene as Unity would load it, wired as the inspector would wire it; the art is blank
// sprites. Inactive objects are the prefabs.
using UnityEngine;

/// <summary>
/// Build creates every object of level 1 and stores the prefabs in these fields; Wave may run only
/// after Build, because it reads these fields and the pool named My.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Filled by Build on each load; a reload of level 1 runs Build again and overwrites them with
	/// the new scene's objects.
	/// </summary>
	public static Transform enemy, box, boomb, itemEnemy, missile, item;
	public static GameObject bullet, superBullet, baoZha, dead, playerDead;

	static GameObject New(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		// The position is set before the parent, so x and y are world coordinates; the test uses
		// Object's bool conversion, which is false for null and for a destroyed object.
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = New(name);
		// Inactive roots are skipped when Host.Load activates the scene after Build, so a prefab's
		// scripts get no Awake or Update until Instantiate or Spawn makes an active copy.
		go.SetActive(false);
		return go;
	}

	static void Body(GameObject go, float radius)
	{
		// Host.Frame reports a touch when the centres are closer than the sum of both radii; a 0.1
		// bullet and a 0.4 enemy touch when less than 0.5 apart.
		go.AddComponent<SphereCollider>().radius = radius;
	}

	static GameObject Sprite(string name, GameObject parent)
	{
		GameObject go = New(name, parent);
		go.AddComponent<UISprite>();
		return go;
	}

	static GameObject Shot(int power, bool super)
	{
		GameObject go = Prefab(super ? "SuperBullet" : "Bullet");
		go.tag = "Bullet";
		go.AddComponent<Bullet>().Power = power;
		// The super prefab carries Bullet and SuperBullet together, and each calls SubLive with
		// its Power when it touches a DiRenLifes, so one hit passes 10 twice.
		if (super) go.AddComponent<SuperBullet>().Power = power;
		Body(go, 0.1f);
		return go;
	}

	static GameObject Boom()
	{
		GameObject go = Prefab("BaoZha");
		cartoonBoom boom = go.AddComponent<cartoonBoom>();
		go.AddComponent<AudioSource>();
		// Both fields are given the same child object.
		boom.light = boom.lightSprite = Sprite("light", go);
		boom.boom = New("boom", go);
		// Grows in 0.2 s against 0.3 s for boom, but only once something sets each ItemScale's
		// state to 1.
		boom.light.AddComponent<ItemScale>().targerTime = 0.2f;
		boom.boom.AddComponent<ItemScale>().targerTime = 0.3f;
		return go;
	}

	/// <summary>
	/// Needs dead and baoZha already built, since it stores both in the enemy, and screws with at
	/// least four entries, read in the order Screw, Screw03, Screw20, Screw30. Instantiate remaps
	/// only references into the copied object itself, so spawned enemies still point at these
	/// shared prefabs.
	/// </summary>
	static Transform Enemy(string name, int lives, Transform score, Transform[] screws)
	{
		GameObject go = Prefab(name);
		DiRenLifes diRen = go.AddComponent<DiRenLifes>();
		go.AddComponent<Noise>();
		go.AddComponent<AudioSource>();
		Body(go, 0.4f);
		diRen.lives = lives;
		diRen.dead = dead.transform;
		diRen.hp = New("hp", go);
		diRen.hp.AddComponent<UISlider>();
		diRen.moveSpeed = 1;
		// Same name as the SpawnPool that Build creates.
		diRen.poolName = "My";
		diRen.DiRenScore = score;
		diRen.scoreCount = 10;
		diRen.screw = screws[0];
		diRen.screw03 = screws[1];
		diRen.screw20 = screws[2];
		diRen.screw30 = screws[3];
		diRen.screwEmitter = New("screwEmitter", go).transform;
		diRen.targerInt = 80;
		diRen.isScrew03 = true;
		diRen.boomb = baoZha;
		return go.transform;
	}

	/// <summary>
	/// Runs while Host.building is set, so AddComponent wakes nothing here; Host.Load activates the
	/// active roots only after Build returns, and their Awake calls then run in creation order.
	/// </summary>
	public static void Build()
	{
		New("GameManager").AddComponent<GameManager>();
		New("Middle").AddComponent<Noise>().enabled = false;
		GameObject skill = New("SkillWarning", null, 0, 2);
		skill.AddComponent<SkillWarnings>().warning = Sprite("Warning", skill);
		New("BlackGround01").AddComponent<ItemScale>().targerTime = 0.3f;
		New("Shop", null, 0, 10).AddComponent<Shop>();
		GameObject blackAll = New("BlackAll");
		blackAll.AddComponent<BlackAll>();
		blackAll.AddComponent<UISprite>().alpha = 0;
		// The pool registers itself under My in its Awake, which happens during activation, so
		// PoolManager.Pools has no My entry until Load has activated the roots.
		New("My").AddComponent<SpawnPool>().poolName = "My";

		Transform screw = Prefab("Screw").transform;
		Transform[] screws = { screw, Prefab("Screw03").transform, Prefab("Screw20").transform, Prefab("Screw30").transform };
		bullet = Shot(10, false);
		superBullet = Shot(10, true);
		// baoZha and dead are assigned before any Enemy call, because Enemy reads both.
		baoZha = Boom();
		dead = Prefab("Dead");
		dead.AddComponent<DiRenDead>();
		Sprite("sprite", dead);
		GameObject score = Prefab("DiRenScore");
		score.AddComponent<DiRenScore>();
		score.AddComponent<ItemScale>().targerTime = 0.2f;
		New("label", score).AddComponent<UILabel>();
		// The item prefab must exist before itemEnemy is built, since that enemy's DiRenLifes
		// receives it.
		GameObject itemObject = Prefab("Item");
		itemObject.AddComponent<s_Item>();
		itemObject.AddComponent<LookAt>();
		itemObject.AddComponent<AudioSource>();
		Body(itemObject, 0.3f);
		Sprite("sprite", itemObject);
		item = itemObject.transform;

		// The four enemy prefabs differ only by name, lives and at most one flag or reference set
		// after Enemy returns.
		enemy = Enemy("DiRen", 30, score.transform, screws);
		box = Enemy("Box", 20, score.transform, screws);
		box.GetComponent<DiRenLifes>().isBox = true;
		boomb = Enemy("Boomb", 30, score.transform, screws);
		boomb.GetComponent<DiRenLifes>().isBoomb = true;
		itemEnemy = Enemy("ItemDiRen", 40, score.transform, screws);
		itemEnemy.GetComponent<DiRenLifes>().items = item;

		GameObject daoDan = Prefab("DaoDan");
		DiRenDaoDan warning = daoDan.AddComponent<DiRenDaoDan>();
		daoDan.AddComponent<AudioSource>();
		New("label", daoDan).AddComponent<UILabel>();
		warning.Warning = New("Warning", daoDan).transform;
		warning.line = New("line", daoDan).transform;
		GameObject rocket = New("daoDan", daoDan);
		rocket.AddComponent<DiRenDaoDanSpeed>().moveSpeed = 6;
		rocket.AddComponent<Noise>();
		rocket.AddComponent<AudioSource>();
		Body(rocket, 0.2f);
		warning.daoDan = rocket.transform;
		missile = daoDan.transform;

		GameObject player = New("Player", null, 0, -3);
		// LookAt finds the player through this tag.
		player.tag = "Player";
		player.AddComponent<PlayerMove>();
		GameObject ciLi = New("CiLi", player);
		ciLi.AddComponent<AudioSource>();
		player.AddComponent<PlayerCiLi>().CiLi = ciLi;
		player.AddComponent<PlayerSpeedUp>();
		PlayerEmitter emitter = player.AddComponent<PlayerEmitter>();
		emitter.bullet = bullet;
		emitter.superBullet = superBullet;
		Body(player, 0.3f);
		// Program looks this object up by name and moves it as the finger.
		New("MoveControler", null, 0, -3).AddComponent<MoveControler>();
		playerDead = Prefab("PlayerDead");
		PlayerDead death = playerDead.AddComponent<PlayerDead>();
		death.playerSprite = Sprite("sprite", playerDead);
		death.Dead01 = Prefab("Dead01");

		GameObject emitters = New("EmitterSwitch");
		EmitterSwitch emitterSwitch = emitters.AddComponent<EmitterSwitch>();
		emitterSwitch.iphone4 = New("iphone4", emitters);
		emitterSwitch.iphone5 = New("iphone5", emitters);
		emitterSwitch.ipad = New("ipad", emitters);
		emitterSwitch.Global = New("Global", emitters);

		// Placed at y 7, above the row at y 3.7 where Wave spawns enemies.
		GameObject boss = New("Boss01", null, 0, 7);
		boss.AddComponent<BossSwitch>();
		Boss01 boss01 = boss.AddComponent<Boss01>();
		boss.AddComponent<Noise>().enabled = false;
		boss.AddComponent<AudioSource>();
		Body(boss, 0.8f);
		boss01.lives = 200;
		boss01.Hp = New("Hp", boss).transform;
		// The boss shares the Screw and BaoZha prefabs with the enemies.
		boss01.screw = screw;
		boss01.screwEmitter = New("screwEmitter", boss).transform;
		boss01.BaoZha = baoZha;
		boss01.Bullet = Prefab("BossBullet");
		boss01.BossSprite = Sprite("BossSprite", boss);

		GameObject menu = New("GameOver");
		menu.AddComponent<MainMenuButtons>();
		menu.AddComponent<AudioSource>();
		// Program looks these three children up by name to report which buttons are shown.
		menu.AddComponent<FreeButtons>().getMoneys = new[] { New("facebook", menu), New("twitter", menu), New("rewive", menu) };
		Player02IconSwitch icon = menu.AddComponent<Player02IconSwitch>();
		icon.playerSprite = Sprite("PlayerIcon", menu);
		icon.shadowSprite = Sprite("Shadow", menu);
	}

	public static void Wave()
	{
		// Indexing throws KeyNotFoundException when no pool named My is registered, as before the
		// scene is loaded.
		SpawnPool pool = PoolManager.Pools["My"];
		Transform[] kinds = { enemy, box, boomb, itemEnemy };
		// Spreads the four kinds 0.8 apart at y 3.7: for i from 0 to 3, x is -1.2, -0.4, 0.4 and
		// 1.2.
		for (int i = 0; i < kinds.Length; i++) pool.Spawn(kinds[i], new Vector3(i * 0.8f - 1.2f, 3.7f, 0), new Quaternion());
		pool.Spawn(missile, Vector3.zero, new Quaternion());
	}
}
