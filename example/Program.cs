// The host's part: loads the game scene, runs its frames, moves the control point as a finger
// would, sends the enemy waves, and presses the menu's buttons as NGUI would.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Advances seconds*60 frames of 1/60 s each, so Run(1) is 60 frames.
	/// </summary>
	static void Run(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++) Host.Frame(1 / 60f);
	}

	/// <summary>
	/// Counts only objects active in the hierarchy, so prefabs, despawned pool instances and
	/// objects destroyed at the end of a frame are left out.
	/// </summary>
	static int Count(Func<GameObject, bool> what)
	{
		return Host.objects.Count(o => o.activeInHierarchy && what(o));
	}

	public static void Main()
	{
		Screen.SetResolution(640, 960, true);
		// Load runs GameScene.Build for level 1; a later LoadLevel with index 1 runs it again.
		Host.levels[1] = GameScene.Build;
		Host.Load(1);
		Transform finger = GameObject.Find("MoveControler").transform;
		for (int second = 1; second <= 90; second++)
		{
			// Waves come at seconds 1, 5, 9 and so on up to 89, 23 in all.
			if (second % 4 == 1) GameScene.Wave();
			for (int i = 0; i < 60; i++)
			{
				// The finger sways between x -1.5 and 1.5 along a sine of the frame count over 90,
				// one full sway about every 565 frames, near 9.4 s.
				finger.position = new Vector3(1.5f * (float)Math.Sin((second * 60 + i) / 90f), -3, 0);
				Host.Frame(1 / 60f);
			}
			GameObject boss = GameObject.Find("Boss01");
			// Find skips inactive objects, so a missing or inactive boss is reported as destroyed.
			Boss01 boss01 = boss ? boss.GetComponent<Boss01>() : null;
			Console.WriteLine("{0,2}s  distance {1,6:0}  score {2,4}  screws saved {3}  enemies {4}  screws {5}  items {6}  boss {7}  emitter {8}",
				second, GameManager.mi, GameManager.score, PlayerPrefs.GetInt("screwCount"),
				Count(o => o.GetComponent<DiRenLifes>()), Count(o => o.name.StartsWith("Screw")), Count(o => o.GetComponent<s_Item>()),
				!boss01 ? "destroyed" : boss01.enabled ? string.Format("at ({0:0.0}, {1:0.0}) lives {2} bossSwitch {3}", boss.transform.position.x, boss.transform.position.y, boss01.lives, GameManager.bossSwitch) : "waiting",
				string.Join(",", new[] { "iphone4", "iphone5", "ipad", "Global" }.Where(n => GameObject.Find(n))));
		}

		// Looked up once here; after the restart below, the scene's objects are all new and
		// GameOver has to be found again.
		GameObject menu = GameObject.Find("GameOver");
		// Keys are cleared at the end of the next frame, so scripts see the press for one frame
		// only.
		Host.Press("m");
		Run(0.1f);
		Console.WriteLine("m key: screws saved {0}", PlayerPrefs.GetInt("screwCount"));
		foreach (string button in new[] { "Onfacebook", "OnTwitter", "OnRewive", "Onfacebook" })
		{
			menu.SendMessage(button + "ButtonClick");
			Run(0.1f);
			// urls.Last throws when no page has been opened yet.
			Console.WriteLine("{0}ButtonClick: screws saved {1}, page {2}, buttons shown {3}", button, PlayerPrefs.GetInt("screwCount"), Host.urls.Last(),
				string.Join(",", new[] { "facebook", "twitter", "rewive" }.Where(n => GameObject.Find(n))));
		}
		menu.SendMessage("OnShopButtonClick");
		Run(1);
		Console.WriteLine("OnShopButtonClick: shop at y {0}, background scale {1}", GameObject.Find("Shop").transform.position.y, GameObject.Find("BlackGround01").transform.localScale.x);
		menu.SendMessage("OnRestartButtonClick");
		Run(1);
		Console.WriteLine("OnRestartButtonClick: level {0} loaded again, distance {1:0}, score {2}", Application.loadedLevel, GameManager.mi, GameManager.score);
		GameObject.Find("GameOver").SendMessage("OnMenuButtonClick");
		Run(1);
		Console.WriteLine("OnMenuButtonClick: level {0} loaded, {1} objects", Application.loadedLevel, Host.objects.Count);
	}
}
