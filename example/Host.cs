// The host program: plays Unity's part for the game. It builds each scene's objects in code (engine
// scenes are not written), wires the scripts' public fields as the scene would, runs the frames,
// feeds taps and keys read from standard input, one command a line, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	static readonly string[] knockoutScenes = { "sceneNewEnv", "heavyBikeEnvoirment" };
	static readonly string[] raceScenes = { "sceneNewEnv", "heavyBikeEnvoirment", "endlessMode", "heavybikeGame" };

	readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	Vector2? finger;
	bool fingerDown, wasDown;
	public bool quit;

	public static void Main(string[] args)
	{
		Host host = args.Length == 2 ? new Host(int.Parse(args[0]), int.Parse(args[1])) : new Host(1280, 720);
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null)
		{
			try { host.Run(line); }
			catch (Exception e) { Console.WriteLine("cannot run '" + line + "': " + e.Message); }
		}
		PlayerPrefs.Save();
	}

	public Host(int width, int height)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = width;
		Screen.height = height;
		PlayerPrefs.Load();
		Load("mainMenu3");
	}

	public void Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			case "frames": for (int i = int.Parse(a[1]); i > 0 && !quit; i--) Frame(); break;
			case "tap": Press(a); Frame(); break;
			case "hold": Press(a); break;
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(a[1])); Frame(); break;
			case "pref":
				int number;
				if (int.TryParse(a[2], out number)) PlayerPrefs.SetInt(a[1], number); else PlayerPrefs.SetString(a[1], a[2]);
				break;
			case "load": Load(string.Join(" ", a.Skip(1))); break;
			case "show": foreach (string drawn in GUI.drawn) Console.WriteLine(drawn); break;
			case "state": State(); break;
			case "obj":
				GameObject item = Find(string.Join(" ", a.Skip(1)));
				Rigidbody body = item.GetComponent<Rigidbody>();
				Console.WriteLine(item.name + " position " + Text(item.transform.position) + " euler " + Text(item.transform.eulerAngles)
					+ (body == null ? "" : " velocity " + Text(body.velocity)) + " active " + item.active);
				break;
			case "pos": Find(a).transform.position = Vector(a); break;
			case "vel": Find(a).GetComponent<Rigidbody>().velocity = Vector(a); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	public GameObject Find(string name) { return GameObject.scene.First(g => g.name == name); }

	// "pos NAME X Y Z": the name may hold spaces, the vector is the last three words.
	GameObject Find(string[] a) { return Find(string.Join(" ", a.Skip(1).Take(a.Length - 4))); }
	static Vector3 Vector(string[] a) { return new Vector3(float.Parse(a[^3]), float.Parse(a[^2]), float.Parse(a[^1])); }
	static string Text(Vector3 v) { return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z); }

	// A finger down at a GUI point for one frame, or for the count given after it; it comes up on the next
	// frame, where OnGUI gets the click.
	void Press(string[] a)
	{
		finger = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
		for (int i = a.Length > 3 ? int.Parse(a[3]) : 1; i > 0; i--)
		{
			fingerDown = true;
			Frame();
		}
	}

	void State()
	{
		AdsManager ads = AdsManager.SharedObject();
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject item in GameObject.scene.Where(g => g.audio != null))
			Console.WriteLine("audio " + item.name + (item.audio.isPlaying ? " playing" : " paused"));
		Console.WriteLine("volume " + AudioListener.volume + ", timeScale " + Time.timeScale);
		Console.WriteLine("banner " + (ads.bannerShowing ? "shown" : "hidden") + ", interstitial " + (ads.interstitialShowing ? "shown" : "hidden"));
		foreach (KeyValuePair<string, object> pref in PlayerPrefs.saved) Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
	}

	void Frame()
	{
		Time.realtimeSinceStartup += 1f / 60f;
		Time.deltaTime = Time.timeScale / 60f;
		Input.touches = finger == null ? new Touch[0] : new[] { new Touch {
			position = new Vector2(finger.Value.x, Screen.height - finger.Value.y),
			phase = !fingerDown ? TouchPhase.Ended : wasDown ? TouchPhase.Stationary : TouchPhase.Began } };
		wasDown = fingerDown;
		GUI.click = fingerDown ? null : finger;
		GUI.drawn.Clear();
		foreach (MonoBehaviour script in scripts)
			if (script.active && started.Add(script)) Call(script, "Start");
		foreach (string message in new[] { "FixedUpdate", "Update", "OnGUI" })
			foreach (MonoBehaviour script in scripts)
				if (script.active) Call(script, message);
		Input.keysDown.Clear();
		if (!fingerDown) finger = null;
		fingerDown = false;
		if (Application.quitRequested) quit = true;
		else if (Application.levelToLoad != null) Load(Application.levelToLoad);
	}

	// As in Unity, an exception in a script is logged and the frame goes on.
	static void Call(MonoBehaviour script, string message)
	{
		try { script.Invoke(message, 0); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	void Load(string scene)
	{
		Application.levelToLoad = null;
		if (scene != "mainMenu3" && scene != "bikeSelectLevel 2" && !raceScenes.Contains(scene))
		{
			Console.WriteLine("Level '" + scene + "' couldn't be loaded");
			return;
		}
		GameObject.scene.Clear();
		started.Clear();
		Application.loadedLevelName = scene;
		GameObject camera = new GameObject("Main Camera");
		if (scene == "mainMenu3")
		{
			camera.AddComponent<MainMenuScript>();
			new GameObject("BgMusic").AddComponent<AudioSource>();
		}
		else if (scene == "bikeSelectLevel 2")
		{
			camera.AddComponent<AudioSource>();
			camera.AddComponent<bikeSelection>();
			// The buy ray runs 10 units toward -x from the camera at the bike + (3.5, 2.5, 0): each box
			// reaches that height and fills its 4-unit slot along z, so the ray meets the nearest bike alone.
			for (int i = 1; i <= 10; i++)
			{
				GameObject bike = new GameObject("bike" + i);
				bike.transform.position = new Vector3(0, 0, 4 * (i - 1));
				BoxCollider box = bike.AddComponent<BoxCollider>();
				box.center = new Vector3(0, 1.5f, 0);
				box.size = new Vector3(2, 3, 3.9f);
				bool heavy = i == 3 || i == 4 || i == 9 || i == 10;
				Child(bike, heavy ? "biker-v3" : "biker_fat-01", Vector3.zero).AddComponent<Renderer>().material.mainTexture = new Texture2D { name = "rider" + i };
				if (!heavy) Child(bike, "bike_body", Vector3.zero).AddComponent<Renderer>().material.mainTexture = new Texture2D { name = "body" + i };
			}
			camera.transform.position = new Vector3(3.5f, 2.5f, 0);
		}
		else
		{
			// The bike faces +z on the left half of the road; the opponents ride ahead on both halves.
			GameObject player = new GameObject("Player");
			player.transform.position = new Vector3(1, 0.5f, 0);
			player.AddComponent<Rigidbody>();
			player.AddComponent<PlayerControl>();
			player.AddComponent<controlsofPlayer>();
			MotorAnimation motor = player.AddComponent<MotorAnimation>();
			motor.player = Child(player, "biker", new Vector3(0, 0.5f, 0)).transform;
			motor.eventPoint = Child(player, "eventPoint", new Vector3(0, 0, 1)).transform;
			motor.backHit = Child(player, "backHit", new Vector3(0, 0, -1)).transform;
			motor.playerRoot = player.transform;
			MotorCamera chase = camera.AddComponent<MotorCamera>();
			chase.target = player.transform;
			chase.lineOfSightMask = 1;
			camera.transform.position = new Vector3(1, 6, -5);
			GameObject ground = new GameObject("Ground");
			ground.transform.position = new Vector3(2, -0.5f, 500);
			ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 1200);
			for (int i = 1; i <= 5; i++)
			{
				GameObject opponent = new GameObject("bike" + i) { tag = "Opponent" };
				opponent.transform.position = new Vector3(i % 2 == 1 ? 1 : 3, 0.5f, 15 * i + 15);
				opponent.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
			}
			if (knockoutScenes.Contains(scene)) new GameObject("Opponents").AddComponent<ObjectController>();
		}
		scripts.Clear();
		scripts.AddRange(GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()));
		foreach (MonoBehaviour script in scripts) Wire(script);
		foreach (MonoBehaviour script in scripts) Call(script, "Awake");
	}

	static GameObject Child(GameObject parent, string name, Vector3 offset)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + offset;
		return child;
	}

	// As the scene would: a blank placeholder for each texture, a style for each GUIStyle, both named
	// after the field, and the scene's object of the same name for each empty object field.
	static void Wire(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			GameObject named = GameObject.scene.FirstOrDefault(g => g.name == field.Name);
			if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = field.Name });
			else if (named != null && field.GetValue(script) == null && field.FieldType == typeof(GameObject)) field.SetValue(script, named);
			else if (named != null && field.GetValue(script) == null && field.FieldType == typeof(Transform)) field.SetValue(script, named.transform);
		}
	}
}
