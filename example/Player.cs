// The start: does the engine player's part and no more. It builds the five scenes that the scripts
// load by name (scene files are not written; art is a blank placeholder named after its field), runs
// frames at a fixed step and reads the typed commands of the README from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Each frame advances game time by this many seconds, before Time.timeScale is applied. At
	/// this step, one second of waiting is 50 frames.
	/// </summary>
	const double Step = .02;
	/// <summary>
	/// Start sets these from its options, and only the Splash scene uses them, to size its canvas.
	/// </summary>
	static float screenWidth, screenHeight;
	// Buttons that the scripts lock, by the handler they call.
	static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button> ();

	static void Main (string[] args)
	{
		Start (args);
		string line;
		// The loop stops when a script has quit, when standard input ends, or when Execute returns
		// false. The quit flag is checked first, so no further line is read after a quit.
		while (!PlayerLoop.quit && (line = Console.ReadLine ()) != null && Execute (line)) {
		}
	}

	/// <summary>
	/// Options -screen-width W and -screen-height H, 1032 x 600 by default.
	/// </summary>
	public static void Start (params string[] args)
	{
		screenWidth = Option (args, "-screen-width", 1032);
		screenHeight = Option (args, "-screen-height", 600);
		// Reset destroys every object, including those kept across loads, so Start can begin again
		// from nothing. Registering a name again replaces the earlier builder.
		PlayerLoop.Reset ();
		PlayerLoop.Register ("Splash", SplashScene);
		PlayerLoop.Register ("ChooseCar", ChooseCarScene);
		PlayerLoop.Register ("SelectController", () => Make<SelectController> ("SelectController"));
		PlayerLoop.Register ("Loading", () => Make<Loading> ("Loading"));
		PlayerLoop.Register ("Level1", Level1Scene);
		// Load builds Splash at once, so the scripts' Awake calls run here. Settle then runs the
		// frames that call their Start.
		PlayerLoop.Load ("Splash");
		Settle ();
	}

	static float Option (string[] args, string name, float value)
	{
		// The value is the word after the option's name. A missing option, or one that comes last
		// with no value, gives the default. A value that float.Parse rejects throws out of Start.
		int i = Array.IndexOf (args, name);
		return i >= 0 && i + 1 < args.Length ? float.Parse (args [i + 1], CultureInfo.InvariantCulture) : value;
	}

	/// <summary>
	/// Runs one typed command; false once the game has ended.
	/// </summary>
	public static bool Execute (string line)
	{
		// The line splits into at most two parts: the command, and the rest of the line as one
		// argument. The argument is trimmed afterwards and may contain spaces of its own.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		string argument = words.Length > 1 ? words [1].Trim () : "";
		KeyCode key;
		double seconds;
		// A blank line matches no branch and only reports whether the game goes on.
		if (command == "look")
			Look ();
		else if (command == "click")
			Click (argument);
		else if (command == "key" && Enum.TryParse (argument, out key)) {
			// Input.down is cleared at the end of each frame, so Settle's first frame is the only
			// one in which GetKeyDown sees this key.
			PlayerLoop.Press (key);
			Settle ();
		} else if (command == "wait" && double.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// The frame count is seconds / Step, rounded; for example, wait 0.3 gives 15 frames,
			// and zero or a negative number gives none. Unlike key and click, a scene loaded in
			// the last frame is built here but does not start until the next command runs a frame.
			for (long frames = (long)Math.Round (seconds / Step); frames > 0 && !PlayerLoop.quit; frames--)
				PlayerLoop.Frame (Step);
		} else if (command == "answer" && (argument == "yes" || argument == "no")) {
			// Answer returns false when no popup is open.
			if (!MobileNativeDialog.Answer (argument == "yes" ? MNDialogResult.YES : MNDialogResult.NO))
				Console.WriteLine ("no popup is open");
		} else if (command == "gizmos")
			PlayerLoop.DrawGizmos ();
		else if (command == "quit")
			return false;
		else if (command != "")
			Console.WriteLine ("unknown command: " + line.Trim ());
		// This becomes false once a script has called Application.Quit, which ends the loop in
		// Main.
		return !PlayerLoop.quit;
	}

	/// <summary>
	/// Runs a frame, and another while the last one loaded a scene, so that the new scene has started.
	/// </summary>
	static void Settle ()
	{
		// Frame returns true when it ended by loading a scene, so the loop runs the new scene's
		// first frame and keeps going through a chain of loads. Each pass adds one Step of game
		// time.
		while (PlayerLoop.Frame (Step) && !PlayerLoop.quit) {
		}
	}

	/// <summary>
	/// A button press: the public method of that name of the first script in the scene that has it.
	/// </summary>
	static void Click (string handler)
	{
		Button button;
		// Only handlers entered in buttons can be locked. An entry whose button was destroyed by a
		// later scene load tests false, and the search goes on as usual.
		if (buttons.TryGetValue (handler, out button) && button && !button.interactable) {
			Console.WriteLine ("the button for " + handler + " is locked");
			return;
		}
		// Scripts come in the order their objects were created, skipping disabled scripts and
		// inactive objects, so the first match decides which script handles the click.
		foreach (MonoBehaviour script in PlayerLoop.Behaviours ()) {
			// Only public, parameterless instance methods declared on the script's own class
			// match, not inherited ones.
			MethodInfo method = script.GetType ().GetMethod (handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (method != null) {
				// If the handler throws, the exception is printed and the command still settles.
				PlayerLoop.Invoke (script, method);
				Settle ();
				return;
			}
		}
		Console.WriteLine ("no handler " + handler + " in scene " + PlayerLoop.scene);
	}

	static void Look ()
	{
		Console.WriteLine ("scene " + PlayerLoop.scene + ", timeScale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		// Only root objects start a tree, and Show prints each child two spaces deeper than its
		// parent.
		foreach (GameObject o in PlayerLoop.Objects.Where (o => !o.transform.parent).ToArray ())
			Show (o.transform, "");
	}

	static void Show (Transform t, string indent)
	{
		GameObject o = t.gameObject;
		// Describe returns null for anything not worth a line, such as an unrotated Transform, and
		// those are dropped.
		string[] states = o.GetComponents<Component> ().Select (Describe).Where (s => s != null).ToArray ();
		Console.WriteLine (indent + o.name + (o.activeSelf ? "" : " (inactive)") + (states.Length > 0 ? ": " + string.Join ("; ", states) : ""));
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}

	static string Describe (Component c)
	{
		// Cases are tried in order, so RectTransform must come before Transform, from which it
		// derives.
		switch (c) {
		case RectTransform rect:
			return "size " + rect.sizeDelta + " pivot " + rect.pivot;
		case Transform t:
			Vector3 r = t.eulerAngles;
			return r.x == 0 && r.y == 0 && r.z == 0 ? null : "rotation " + r;
		case RawImage image:
			return "image " + (image.enabled ? "on" : "off") + (image.texture ? " " + image.texture.name : "");
		case Text text:
			return "text \"" + text.text + "\"";
		case Scrollbar bar:
			return "bar " + bar.size.ToString (CultureInfo.InvariantCulture);
		case Button b:
			return "button " + (b.interactable ? "interactable" : "locked");
		case AudioSource sound:
			return "sound " + (sound.isPlaying ? "playing" : "stopped");
		case RCC_CarControllerV3 car:
			return FormattableString.Invariant ($"car speed {car.speed:0.#} gear {car.currentGear} maxspeed {car.maxspeed} torque {car.engineTorque} gas {car.gasInput} boost {car.boostInput}");
		case RCC_Camera camera:
			return "camera following " + (camera.playerCar ? camera.playerCar.name : "nothing");
		default:
			return c.GetType ().Name + (((Behaviour)c).enabled ? "" : " off");
		}
	}

	/// <summary>
	/// The component's Awake runs inside the GameObject constructor, before the parent is set.
	/// </summary>
	static T Make<T> (string name, Transform parent = null) where T : Component
	{
		GameObject o = new GameObject (name, typeof (T));
		o.transform.parent = parent;
		return o.GetComponent<T> ();
	}

	/// <summary>
	/// Listing RectTransform gives the object a RectTransform as its transform. The object has no
	/// parent.
	/// </summary>
	static T UI<T> (string name) where T : Component
	{
		return new GameObject (name, typeof (RectTransform), typeof (T)).GetComponent<T> ();
	}

	static RawImage Image (string name)
	{
		RawImage image = UI<RawImage> (name);
		// The blank texture takes the object's name, so look shows which art the image stands for.
		image.texture = new Texture (name);
		return image;
	}

	static void SplashScene ()
	{
		GameObject forSound = new GameObject ("forSound", typeof (AudioListener));
		// The three sound sources are children of forSound, so destroying forSound destroys them
		// too.
		AudioSource[] sources = { Make<AudioSource> ("sound1", forSound.transform), Make<AudioSource> ("BTSound", forSound.transform), Make<AudioSource> ("playarea", forSound.transform) };
		// A later copy destroys itself, with its sounds, in Awake.
		BGSound sound = forSound.AddComponent<BGSound> ();
		sound.sound1 = sources [0];
		sound.BTSound = sources [1];
		sound.playarea = sources [2];
		new GameObject ("Add", typeof (GoogleMobileAdsDemoScript));

		Canvas canvas = UI<Canvas> ("Canvas");
		((RectTransform)canvas.transform).sizeDelta = new Vector2 (screenWidth, screenHeight);
		Splash menu = Make<Splash> ("Splash");
		menu.OptionsAlert = UI<Canvas> ("OptionsAlert");
		menu.MusicON = Image ("MusicON");
		menu.MusicOFF = Image ("MusicOFF");
		menu.SoundON = Image ("SoundON");
		menu.SoundOFF = Image ("SoundOFF");
		BTScale button = UI<BTScale> ("PlayButton");
		button.parentsize = (RectTransform)canvas.transform;
		button.realwidth = 200;
		button.realheight = 80;
	}

	static void ChooseCarScene ()
	{
		SelectCar picker = Make<SelectCar> ("SelectCar");
		// The picker gets three scrollbars, three lines and four GOList objects, each of which has
		// a carRotation.
		picker.CarFeatures = Enumerable.Range (0, 3).Select (i => UI<Scrollbar> ("CarFeatures" + i)).ToArray ();
		picker.Line = Enumerable.Range (0, 3).Select (i => Image ("Line" + i)).ToArray ();
		picker.GOList = Enumerable.Range (0, 4).Select (i => Make<carRotation> ("GOList" + i).gameObject).ToArray ();
	}

	static void Level1Scene ()
	{
		// The cars come first, so that their speed is worked out before PlayArea shows it.
		GameObject[] cars = Enumerable.Range (0, 4).Select (i => Make<RCC_CarControllerV3> ("UserCar" + i).gameObject).ToArray ();
		// Inactive cars are skipped by PlayerLoop.Behaviours, so their Update does not run until
		// they are activated.
		foreach (GameObject car in cars)
			car.SetActive (false);
		PlayArea area = Make<PlayArea> ("PlayArea");
		area.UserCar = cars;
		area.Left = Image ("Left");
		area.Right = Image ("Right");
		area.Wheel = Image ("Wheel");
		area.JoysTick = new GameObject ("JoysTick", typeof (RectTransform));
		area.Speed = UI<Text> ("Speed");
		area.Gear = UI<Text> ("Gear");
		area.Pause = UI<Canvas> ("Pause");
		area.NoFuelAlert = UI<Canvas> ("NoFuelAlert");
		area.RepairText = UI<Text> ("RepairText");
		area.BoosterText = UI<Text> ("BoosterText");
		area.BoosterImage = UI<Button> ("BoosterImage");
		// Entering the booster button here lets Click refuse BoosterClick while the button is not
		// interactable.
		buttons ["BoosterClick"] = area.BoosterImage;
		area.FuelSecond = Image ("FuelSecond");
		area.LowFuelImage = Image ("LowFuelImage");
		// These textures are not scene objects, so look never lists them.
		area.FuelSecondNo = Enumerable.Range (0, 5).Select (i => new Texture ("FuelSecondNo" + i)).ToArray ();
		area.SpeedTxt = UI<Text> ("SpeedTxt");
		area.GearTxt = UI<Text> ("GearTxt");
		Make<RCC_Camera> ("RCC_Camera");

		MapObjectsRunning props = Make<MapObjectsRunning> ("MapObjectsRunning");
		// Thirty-five plain objects are parented under MapObjectsRunning.
		props.Circle = Enumerable.Range (0, 35).Select (i => Make<Transform> ("Circle" + i, props.transform).gameObject).ToArray ();
		props.speed1 = 90;
		props.speed2 = 45;
		Transform path = Make<Resetpoints> ("Resetpoints").transform;
		// Four points, children of Resetpoints, sit 25 apart along z: at 0, 25, 50 and 75.
		for (int i = 0; i < 4; i++)
			Make<Transform> ("Point" + i, path).position = new Vector3 (0, 0, 25 * i);
	}
}
