// Plays the Unity host's part on the stand-in engine: builds the game's scenes in code, with just
// the objects that the scripts look up or carry, runs the frames and passes on typed commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Each simulated frame advances one thirtieth of a second, and a "wait" is rounded to a whole
	/// number of these frames.
	/// </summary>
	const float frameTime = 1 / 30f;

	public static void Main(string[] args)
	{
		// With no argument, the preferences live in prefs.txt, in a folder named by
		// helper.PACKAGE_NAME under the user's application-data folder.
		string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), helper.PACKAGE_NAME, "prefs.txt");
		// The folder must exist beforehand, because PlayerPrefs.SetInt rewrites the file on every
		// change and File.WriteAllLines fails on a missing directory.
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));
		// The preferences are opened before the splash is built, so the scripts already see the
		// stored values on their first frame.
		PlayerPrefs.Open(prefs);
		Start();
		string line;
		// Reads one command per line until input ends or a script calls Application.Quit, which
		// sets PlayerLoop.quit.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Registers the scenes, goes online and loads the splash.</summary>
	public static void Start()
	{
		// PlayerLoop.Load clears the scene before calling a builder, so every load of a scene
		// builds fresh objects. Positions are in world units, and the camera shows about ±8.33
		// across and ±5 up and down.
		Register("splash", () =>
		{
			Put("splash", 0, 0, typeof(splash));
			Put("day", 0, 0, typeof(day));
		});
		Register("mainMenu", () =>
		{
			Put("background", 0, 0, typeof(SpriteRenderer), typeof(changeBackground));
			Button("play", 0, 2, typeof(clickButton));
			Button("leaderboard", -5, -2, typeof(clickButton));
			Button("achievement", -3, -2, typeof(clickButton));
			Button("rate", -1, -2, typeof(clickButton));
			Button("music", 1, -2, typeof(clickButton));
			Button("sound", 3, -2, typeof(clickButton));
			// At x -50 the dialog lies outside the camera's view.
			Put("internetDialog", -50, 0);
			Put("bgMusic", 0, 0, typeof(AudioSource));
		});
		Register("gamePlay", () =>
		{
			Put("background", 0, 0, typeof(SpriteRenderer), typeof(changeBackground));
			// The spawner's templates come from Wall, which keeps them outside the scene. Frame
			// therefore never updates or moves them, and only their clones enter play.
			addWallInScreen spawner = Put("spawner", 0, 0, typeof(addWallInScreen)).GetComponent<addWallInScreen>();
			spawner.egg = Wall("egg");
			spawner.wallTop = Wall("wallTop");
			spawner.wallBottom = Wall("wallBottom");
			spawner.scoreLine = Wall("scoreLine");
			Put("mainScore", 0, 4);
			Put("scoreTextChange", 0, 4, typeof(TextMesh)).GetComponent<TextMesh>().text = "0";
			Put("info", 0, 1, typeof(AudioSource), typeof(clickButton));
			Put("bottomWall1", 0, -9, typeof(Rigidbody2D), typeof(moveBackground));
			// The second ground tile starts 17.44 units right of the first, so the two lie end to
			// end.
			Put("bottomWall2", 17.44f, -9, typeof(Rigidbody2D), typeof(moveBackground));
			// Kinematic, so Frame leaves it in place until a script clears the flag.
			Put("wobbi", -3, 0, typeof(Rigidbody2D)).rigidbody2D.isKinematic = true;
			Put("backgroundTouch", 0, 0);
			Button("restart", -4, -3, typeof(clickButton));
			Button("exit", -2, -3, typeof(clickButton));
			Button("leaderboard", 0, -3, typeof(clickButton));
			Button("twitter", 2, -3, typeof(sharing));
			Button("facebook", 4, -3, typeof(sharing));
			Put("internetDialog", -50, 0);
		});
		// Start sets reachability back to online on each call, so an "offline" command does not
		// carry over into a restarted example.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Builds the splash at once; its behaviours get Start on the first frame.
		PlayerLoop.Load("splash");
	}

	static void Register(string name, Action build)
	{
		// The wrapper prints the scene's name on every load, including reloads from
		// Application.LoadLevel.
		PlayerLoop.Register(name, () =>
		{
			Console.WriteLine("-- scene " + name);
			build();
		});
	}

	static GameObject Put(string name, float x, float y, params Type[] parts)
	{
		// The constructor adds the object to the loaded scene, with the Transform first and then
		// the parts in order. Order matters, because GetComponent returns the first match and
		// Frame calls behaviours in component order.
		GameObject o = new GameObject(name, parts);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>A button with its "_click" highlight parked at x 20; music and sound have none.</summary>
	static void Button(string name, float x, float y, Type script)
	{
		// The renderer and audio source come before the script, so the script can find them with
		// GetComponent. The highlight gets nothing but its Transform.
		Put(name, x, y, typeof(SpriteRenderer), typeof(AudioSource), script);
		if (name != "music" && name != "sound") Put(name + "_click", 20, y);
	}

	static Transform Wall(string name)
	{
		// Built outside the scene, so GameObject.Find, Show and Frame never see the template
		// itself.
		return PlayerLoop.Prefab(name, typeof(Rigidbody2D), typeof(wallMoveMent)).transform;
	}

	public static void Run(string line)
	{
		// Splitting into at most two parts keeps everything after the first space as the argument.
		// For example, "tap  play" gives the command "tap" and the argument " play", which is
		// trimmed to "play".
		string[] words = line.Trim().Split(' ', 2);
		string command = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		// The invariant culture makes "4.3" parse in any locale. A wait with an unparsable number
		// falls through to "Unknown command".
		if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// 4.3 seconds gives 129 frames and 0.1 seconds gives 3. Zero or a negative value runs
			// none. The loop also stops early once something quits.
			for (int i = 0; i < Math.Round(seconds / frameTime) && !PlayerLoop.quit; i++)
				PlayerLoop.Frame(frameTime);
		}
		else if (command == "tap" && GameObject.Find(arg) != null)
		{
			// Taps at the object's position on screen. For example, play at (0, 2) maps to (400,
			// 336) on the 800 × 480 screen.
			Vector3 at = Camera.main.WorldToScreenPoint(GameObject.Find(arg).transform.position);
			// Press and release each get their own frame, because Input clears both flags at the
			// end of every frame. Scripts therefore see the button go down on one frame and up on
			// the next.
			Input.Press(at);
			PlayerLoop.Frame(frameTime);
			Input.Release(at);
			PlayerLoop.Frame(frameTime);
		}
		else if (command == "tap")
			Console.WriteLine("No object named '" + arg + "' in this scene");
		else if (command == "back")
		{
			// Escape holds for this one frame only.
			Input.PressKey(KeyCode.Escape);
			PlayerLoop.Frame(frameTime);
		}
		else if (command == "online")
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		else if (command == "offline")
			Application.internetReachability = NetworkReachability.NotReachable;
		else if (command == "show")
			Show();
		else if (command != "")
			Console.WriteLine("Unknown command: " + line.Trim() + " (wait S, tap NAME, back, online, offline, show)");
	}

	static void Show()
	{
		// Lists the scene's objects in creation order. Templates made by Wall never appear, since
		// they are outside the scene.
		Console.WriteLine("scene " + PlayerLoop.loadedScene);
		foreach (GameObject o in PlayerLoop.objects)
		{
			string text = "  " + o.name + " " + o.transform.position;
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			if (renderer != null) text += " sprite " + (renderer.sprite == null ? "none" : renderer.sprite.name);
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null) text += " text \"" + mesh.text + "\"";
			// Velocity is shown only for objects that have a Rigidbody2D.
			if (o.rigidbody2D != null) text += " velocity " + o.rigidbody2D.velocity;
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null) text += audio.isPlaying ? " playing" : " silent";
			Console.WriteLine(text);
		}
	}
}
