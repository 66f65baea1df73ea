// The start: plays the engine's part. Builds the scene as the editor would wire it, then runs frames on typed commands.
using System;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: click X Y [NAME] | hover NAME | touch X Y Began|Moved|Stationary|Ended|Canceled | ad | wait SECONDS";

	public static void Main()
	{
		Scene();
		// Two frames, as round(0.04 / 0.02) = 2: the first wakes and starts every live behaviour,
		// and the second delivers whatever was queued with Host.Later during the first, so the
		// first printout already shows the started scene.
		Host.Run(0.04f);
		Show();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Repeated spaces give no empty words, and a blank line gives none at all, so words[0]
			// throws IndexOutOfRangeException and the usage line is printed.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// Takes three or four words, as in "click 120 200 balloon". The optional name
				// picks the object that gets OnMouseDown; without it the click only sets the mouse
				// button and position. "click 5" fails on words[2].
				if (words[0] == "click" && words.Length <= 4) Host.Click(new Vector2(float.Parse(words[1]), float.Parse(words[2])), words.Length == 4 ? Find(words[3]) : null);
				else if (words[0] == "hover" && words.Length == 2) Host.Hover(Find(words[1]));
				else if (words[0] == "touch" && words.Length == 4) Host.Touch(new Vector2(float.Parse(words[1]), float.Parse(words[2])), Enum.Parse<TouchPhase>(words[3]));
				else if (words[0] == "ad" && words.Length == 1) SceneManager.ShowAd();
				else if (words[0] != "wait" || words.Length != 2) throw new FormatException();
				// A command runs one frame, and that frame clears the input the command set. "wait
				// 1" runs round(1 / 0.02) = 50 frames.
				Host.Run(words[0] == "wait" ? float.Parse(words[1]) : Time.fixedDeltaTime);
				Show();
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine(Usage);
			}
		}
	}

	/// <summary>
	/// Searches only Host.live, so prefabs taken out by Host.Prefab and objects already destroyed
	/// are not found; the ArgumentException ends in the usage line.
	/// </summary>
	public static GameObject Find(string name) => Host.live.Find(g => g.name == name) ?? throw new ArgumentException(name);

	static void Show()
	{
		Console.WriteLine("t=" + Time.time.ToString("0.00"));
		foreach (var g in Host.live)
			Console.WriteLine($"  {g.name} at {g.transform.position} scale {g.transform.localScale}" + (g.GetComponent<Renderer>() is Renderer r ? " colour " + r.material.color : ""));
	}

	static T Add<T>(string name, float x, float y, float z = 0) where T : Component, new()
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g.AddComponent<T>();
	}

	public static void Scene()
	{
		var camera = Add<Camera>("Main Camera", 0, 0, -10);
		camera.gameObject.tag = "MainCamera";
		Add<GoogleAnalytics>("analytics", 0, 0);
		Add<AdMobPluginScript>("banner", 0, 0);
		Add<SceneManager>("scenemanager", 0, 0);
		// The burst and the rocket become prefabs. Host.Prefab takes them out of the live list, so
		// they get no frames themselves and only their Instantiate clones play.
		var burst = Add<Transform>("fireworks", 0, 0).gameObject;
		burst.tag = "fireworks";
		Host.Prefab(burst);
		var rocket = Add<Rigidbody2D>("rocket", 0, 0).gameObject;
		rocket.AddComponent<Move>().firework = burst.transform;
		Host.Prefab(rocket);
		Add<Playxylophone>("key", -1.5f, -3).sound = new AudioClip { name = "do" };
		var spawner = Add<Spawner1>("rocketkey", 1.5f, -3);
		spawner.fisek = new[] { rocket };
		spawner.sound = new AudioClip { name = "whoosh" };
		Add<Fireworks>("touch", 0, 0).firework = burst.transform;
		var balloon = Add<Ballonmove>("balloon", 0, 2, -1).gameObject;
		balloon.AddComponent<Poptheballoons>().fireworks0 = burst.transform;
		Add<Renderer>("name", 0, 4.5f).gameObject.AddComponent<Namebutton>();
		Add<More>("more", 2.5f, 4.5f);
		Add<arrow>("arrow", -2, -4.5f);
		Add<Arrowanimation>("arrow2", 2, -4.5f);
		var backgrounds = Add<background>("backgrounds", 0, 0);
		backgrounds.background1 = new GameObject("background1");
		backgrounds.background2 = new GameObject("background2");
		backgrounds.background3 = new GameObject("background3");
		backgrounds.background4 = new GameObject("background4");
		backgrounds.background5 = new GameObject("background5");
	}
}
