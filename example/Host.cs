/*
 * Runs one level of the game from the console, with no engine behind it. Main checks for a single
 * level number from 1 to 9. It then passes each typed line to Command until input ends or ended is
 * set. Load builds the scene by hand and wires script fields by name through reflection. Command
 * changes the shared static input, GUI or truck state and then runs frames. Frame advances Time by
 * Step, sends Update and OnGUI, clears the one-frame input and loads any scene a script asked for.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host's part of the engine, and no more: builds the scene of a level (what the editor's
/// scene file would hold), runs the frame loop, and turns typed lines into what the player and the
/// physics do, printing what came of each.
/// </summary>
public class Host
{
	public const float Step = 0.02f;
	public int level;
	public bool dumper;
	public bool ended;
	public GameObject truck;
	/// <summary>
	/// The truck's driving script, dumperscript or PlayerCar_Script. Set, Get and Status reach its
	/// fields by name, so both classes must keep the same public field names.
	/// </summary>
	public MonoBehaviour script;
	public MonoBehaviour controls;

	public static void Main(string[] args)
	{
		int level;
		if (args.Length != 1 || !int.TryParse(args[0], out level) || level < 1 || level > 9)
		{
			Console.WriteLine("usage: dotnet run --project example -- N   (N: the level, 1 to 9)");
			return;
		}
		Host host = new Host(level);
		host.Status();
		string line;
		while (!host.ended && (line = Console.ReadLine()) != null)
			host.Command(line);
	}

	public Host(int level)
	{
		// With the invariant culture, every float prints and parses with a dot, which Status, the
		// GUI rect strings and F rely on.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 1600;
		Screen.height = 960;
		// Input and GUI are static and outlive an earlier Host, as they do in the tests, so they
		// are emptied before the scene loads.
		Input.held.Clear();
		Input.touches = new Touch[0];
		GUI.click = null;
		Load(level);
	}

	/// <summary>
	/// Type.GetField with no flags finds public instance and static fields, so statics such as
	/// throttle are set too. An unknown name gives null and then a NullReferenceException.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	static object Get(object target, string field)
	{
		return target.GetType().GetField(field).GetValue(target);
	}

	GameObject Child(string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = truck.transform;
		return child;
	}

	void Each(string message)
	{
		// Works on a copy of the list, so a script that creates objects during a message does not
		// break the loop. Inactive objects, such as the rear camera, get nothing.
		foreach (GameObject o in GameObject.live.ToArray())
			if (o.activeSelf)
				o.SendMessage(message);
	}

	public void Load(int n)
	{
		level = n;
		dumper = n == 1 || n == 2 || n == 3 || n == 5 || n == 7;
		GameObject.live.Clear();
		// The scene index is one above the level number, so level 1 is index 2. Frame subtracts
		// one when a script asks for a scene by index.
		Application.loadedLevel = n + 1;
		Application.loadedLevelName = "level" + n;
		Time.timeSinceLevelLoad = 0;
		GameObject gameManager = new GameObject("GameManager");
		GameObject guiManager = new GameObject("GUIManager");
		GameObject manager = new GameObject(dumper ? "GamePlayManager" : "TrailerGamePlayerManager");
		truck = new GameObject(dumper ? "truck" : "sattelzugmaschine_02");
		gameManager.AddComponent<GameManager>();
		GUIManager gui = guiManager.AddComponent<GUIManager>();
		gui.i = n;
		gui.gameOverTxt = new GameObject("timer").AddComponent<GUIText>();
		for (int k = 2; k <= 9; k++)
			Set(gui, "unLock" + k, new GameObject("unLock" + k));
		new GameObject("parkingarea").transform.position = new Vector3(0, 0, 40);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		if (dumper)
		{
			truck.AddComponent<dumpertuchsteering>();
			script = truck.AddComponent<dumperscript>();
			controls = manager.AddComponent<GamePlayManager>();
			new GameObject("leftendicater").AddComponent<Renderer>();
			new GameObject("rightendicater").AddComponent<Renderer>();
		}
		else
		{
			truck.AddComponent<tuchsteering>();
			script = truck.AddComponent<PlayerCar_Script>();
			controls = manager.AddComponent<TrailerGamePlayerManager>();
		}
		foreach (string wheel in new[] { "FrontLeftWheel", "FrontRightWheel", "BackLeftWheel", "BackRightWheel" })
			Set(script, wheel, Child(wheel).AddComponent<WheelCollider>());
		GameObject camera = Child("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject rear = Child("RearCamera");
		rear.AddComponent<Camera>();
		rear.SetActive(false);
		Set(script, "camera1", camera);
		Set(script, "camera2", rear);
		Set(script, "GearRatio", new float[] { 4, 3, 2, 1 });
		Set(script, "horn", new AudioClip { name = "horn" });
		Set(controls, "gearDriveobject", new GameObject("gearDrive"));
		Set(controls, "gearReverseobject", new GameObject("gearReverse"));
		Set(controls, "player", script);
		// Every Awake runs before any Start, so each static Instance set in Awake already exists
		// when Start code runs.
		Each("Awake");
		Each("Start");
	}

	/// <summary>
	/// One frame: Update, then OnGUI, on each enabled behaviour of each active object; then the
	/// scene that a script asked for is loaded.
	/// </summary>
	public void Frame()
	{
		Time.deltaTime = Step;
		Time.time += Step;
		Time.timeSinceLevelLoad += Step;
		Each("Update");
		GUI.drawn.Clear();
		Each("OnGUI");
		// A click lasts one frame whether or not a button took it. Key down and up edges also last
		// one frame, while held keys stay.
		GUI.click = null;
		Input.down.Clear();
		Input.up.Clear();
		object asked = Application.requested;
		// The request is cleared before Load, so a scene asked for while the new one starts is
		// kept for the next frame.
		Application.requested = null;
		if (asked == null)
			return;
		if ("manue".Equals(asked))
		{
			Console.WriteLine("the menu scene (manue) is asked for: it is not part of this project, the run ends");
			ended = true;
			return;
		}
		// An index maps back to a level by subtracting one, so LoadLevel(3) gives level 2. A name
		// must be "level" plus a number, as "level4" gives 4; any other name makes Substring or
		// int.Parse throw.
		int next = asked is int ? (int)asked - 1 : int.Parse(((string)asked).Substring("level".Length));
		if (next < 1 || next > 9)
		{
			Console.WriteLine("there is no scene " + asked + " to load");
			return;
		}
		Console.WriteLine("loading level " + next);
		Load(next);
	}

	static float F(string number)
	{
		return float.Parse(number, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Applies one typed command, runs the frames that follow it (one, or K for "frames K") and
	/// prints the status.
	/// </summary>
	public void Command(string line)
	{
		// Empty entries are dropped, so extra spaces are ignored and a blank line does nothing,
		// not even a frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		int frames = 1;
		switch (words[0])
		{
			case "press":
				// A pressed key counts as held until it is released, but counts as just pressed
				// only for the next frame, since Frame clears down.
				Input.held.Add(words[1]);
				Input.down.Add(words[1]);
				break;
			case "release":
				Input.held.Remove(words[1]);
				Input.up.Add(words[1]);
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector2(F(words[1]), F(words[2])) } };
				break;
			case "lift":
				Input.touches = new Touch[0];
				break;
			case "click":
				GUI.click = new Vector2(F(words[1]), F(words[2]));
				break;
			case "at":
				truck.transform.position = new Vector3(F(words[1]), 0, F(words[2]));
				break;
			case "rpm":
				// The physics: front wheels of radius 0.5 turning at R rpm roll the truck forward.
				float rpm = F(words[1]);
				((WheelCollider)Get(script, "FrontLeftWheel")).rpm = rpm;
				((WheelCollider)Get(script, "FrontRightWheel")).rpm = rpm;
				// Speed is rpm × π / 60, the wheel's circumference π times its revolutions per
				// second. For example, rpm 100 gives about 5.24 along the truck's facing.
				script.rigidbody.velocity = truck.transform.forward * (rpm * (float)Math.PI / 60);
				break;
			case "hit":
				GameObject other = new GameObject(words[1]) { tag = words[1] };
				ContactPoint contact = new ContactPoint { otherCollider = other.AddComponent<Collider>() };
				truck.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact } });
				break;
			case "trigger":
				truck.SendMessage("OnTriggerEnter", new GameObject("trigger").AddComponent<Collider>());
				break;
			case "frames":
				// "frames" alone runs one frame, "frames K" runs K and "frames 0" runs none. No
				// input changes.
				frames = words.Length > 1 ? int.Parse(words[1]) : 1;
				break;
			default:
				if (!Tap(words[0]))
				{
					Console.WriteLine("unknown command: " + line);
					return;
				}
				break;
		}
		for (int k = 0; k < frames && !ended; k++)
			Frame();
		if (!ended)
			Status();
	}

	/// <summary>
	/// A UI button: calls the public method of that name on the gameplay manager, GUIManager or the truck.
	/// </summary>
	bool Tap(string name)
	{
		// Targets are searched in this order. The first public parameterless instance method
		// declared on the target's own class wins, so inherited or static methods never match.
		foreach (MonoBehaviour target in new MonoBehaviour[] { controls, GUIManager.Instance, script })
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(target, null);
				return true;
			}
		}
		return false;
	}

	public void Status()
	{
		WheelCollider wheel = (WheelCollider)Get(script, "FrontLeftWheel");
		GameObject camera1 = (GameObject)Get(script, "camera1");
		// Shows "drive", "reverse", "drivereverse" when both gear objects are active, or "none"
		// when neither is.
		string indicator = ((GameObject)Get(controls, "gearDriveobject")).activeSelf ? "drive" : "";
		if (((GameObject)Get(controls, "gearReverseobject")).activeSelf)
			indicator += "reverse";
		string lights = dumper ? " lights=" + (GameObject.Find("leftendicater").renderer.enabled ? "on" : "off") : "";
		Console.WriteLine("t={0:0.00} throttle={1} brake={2} xAxis={3:0.##} torque={4:0.###} brakeTorque={5} steer={6:0.##} gear={7} pitch={8:0.##} indicator={9} camera={10} {11}{12} state={13} timer={14} LockLevel={15}",
			Time.time, Get(script, "throttle"), Get(script, "brakevaue"), Get(script, "xAxis"), wheel.motorTorque, wheel.brakeTorque, wheel.steerAngle,
			Get(script, "CurrentGear"), script.audio.pitch, indicator == "" ? "none" : indicator,
			camera1.activeSelf ? "camera1" : "camera2", camera1.transform.position, lights,
			GameManager.Instance.mainstate, GUIManager.Instance.gameOverTxt.text, PlayerPrefs.GetInt("LockLevel"));
		Console.WriteLine("drew: " + (GUI.drawn.Count == 0 ? "nothing" : string.Join("; ", GUI.drawn)));
	}
}
