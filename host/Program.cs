// The start: a console program that plays the Unity player's part. It builds the scene, runs
// frames, turns typed commands into taps, slider drags and the back key, and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Length of one frame, a thirtieth of a second; RunFrames steps the scene in slices of this
	/// size.
	/// </summary>
	const float FRAME_TIME = 1.0f / 30.0f;
	/// <summary>
	/// The time each command gets before the screen is printed. At 30 frames a second this is 45
	/// frames.
	/// </summary>
	const float SECONDS_PER_COMMAND = 1.5f;

	/// <summary>
	/// The first argument names the platform, and Editor is used when there is none. The scene gets
	/// 1.5 s to settle and is printed, then commands are read one line at a time until input ends,
	/// a quit command comes, or the game quits.
	/// </summary>
	public static void Main(string[] args)
	{
		BuildScene(args.Length > 0 ? args[0] : "Editor");
		RunFrames(SECONDS_PER_COMMAND);
		PrintScreen();
		string line;
		// HasQuit is checked before each read, so popping the last menu ends the loop. A null from
		// ReadLine also ends it.
		while (!Application.HasQuit && (line = Console.ReadLine()) != null)
		{
			// Blank lines run no frames and print nothing. Execute returning false stops the
			// session.
			if (line.Trim().Length > 0 && !Execute(line))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Builds the game's scene for platform: Editor, Android, Amazon (Android for the Amazon store),
	/// iPhone, Web or Mac.
	/// </summary>
	public static NMenuManager BuildScene(string platform)
	{
		// Amazon maps to the same runtime platform as Android, and only AmazonStoreBuild below
		// tells them apart. An unknown name throws before anything is loaded.
		switch (platform)
		{
		case "Editor": Application.platform = RuntimePlatform.WindowsEditor; break;
		case "Android":
		case "Amazon": Application.platform = RuntimePlatform.Android; break;
		case "iPhone": Application.platform = RuntimePlatform.IPhonePlayer; break;
		case "Web": Application.platform = RuntimePlatform.WindowsWebPlayer; break;
		case "Mac": Application.platform = RuntimePlatform.OSXPlayer; break;
		default: throw new ArgumentException("Unknown platform " + platform + ": Editor, Android, Amazon, iPhone, Web or Mac");
		}
		GameObject uiRoot = SceneStandIn.Load<NGUIResolutionManager>("UI Root").gameObject;
		SceneStandIn.Load<Camera>("Main Camera").gameObject.AddComponent<AudioSource>();
		SceneStandIn.Load<AudioManager>("AudioManager");
		SceneStandIn.Load<GamePlayer>("GamePlayer");
		NMenuManager manager = SceneStandIn.Load<NMenuManager>("Menus");
		manager.transform.parent = uiRoot.transform;
		// This has to be set before the first frame, because NMenuManager.Start reads it when it
		// picks the Android services.
		manager.AmazonStoreBuild = platform == "Amazon";
		return manager;
	}

	/// <summary>
	/// The half-frame margin in the loop test stops float rounding from adding or dropping a frame.
	/// For 1.5 s, t runs 0 to 44/30 and gives 45 frames. For 0.01 s, 0 &lt; 0.01 - 0.0167 is false,
	/// so no frames run; negative times also run none.
	/// </summary>
	public static void RunFrames(float seconds)
	{
		for (float t = 0f; t < seconds - FRAME_TIME / 2; t += FRAME_TIME)
		{
			SceneStandIn.Frame(FRAME_TIME);
		}
	}

	/// <summary>
	/// Carries out one typed command, runs 1.5 s of frames and prints the screen; false once the
	/// game has quit or was asked to.
	/// </summary>
	public static bool Execute(string command)
	{
		// The first word picks the command, and rest is the trimmed text after it, so a path may
		// contain spaces.
		string[] words = command.Trim().Split(' ');
		string rest = command.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "tap":
			GameObject button = GameObject.Find(rest);
			if (button == null)
			{
				Console.WriteLine("Nothing to tap at " + rest);
				break;
			}
			// ButtonEventHandler answers OnClick by raising its onTouchUpInside event, which is
			// how the menus hear taps.
			button.SendMessage("OnClick");
			break;
		case "slide":
			// The path is rest up to its last space, and the value is the last word. For "slide
			// Menus/Options/Sound 0.3" this gives the path Menus/Options/Sound and the value 0.3.
			// With no space, Math.Max turns -1 into 0 and the path is empty.
			GameObject found = GameObject.Find(rest.Substring(0, Math.Max(0, rest.LastIndexOf(' '))));
			UISlider slider = found != null ? found.GetComponent<UISlider>() : null;
			if (slider == null)
			{
				Console.WriteLine("No slider at " + rest);
				break;
			}
			float value;
			// Invariant culture makes "0.5" parse the same way whatever the machine's locale is.
			if (!float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				Console.WriteLine("slide PATH VALUE");
				break;
			}
			slider.sliderValue = value;
			break;
		case "back":
			// NMenuManager.Update hands Escape to the top menu's OnBackButtonPressed.
			Input.PressKey(KeyCode.Escape);
			break;
		case "wait":
			float seconds;
			if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Console.WriteLine("wait SECONDS");
				break;
			}
			RunFrames(seconds);
			break;
		case "ad":
			// An ad needs exactly a slot and a URL, so the URL cannot contain spaces.
			if (words.Length != 3)
			{
				Console.WriteLine("ad SLOT URL");
				break;
			}
			AVHouseAd advert = new AVHouseAd();
			advert.slotId = words[1];
			advert.image = new Texture2D(300, 250);
			advert.adURL = words[2];
			NMenuManager.Manager.DisplayDynamicAd(advert);
			break;
		case "quit":
			// Quit returns at once, without running frames or printing.
			return false;
		default:
			Console.WriteLine("Commands: tap PATH, slide PATH VALUE, back, wait SECONDS, ad SLOT URL, quit");
			break;
		}
		// Every other command, including unknown ones and ones that printed a usage line, still
		// runs 1.5 s and prints the screen.
		RunFrames(SECONDS_PER_COMMAND);
		PrintScreen();
		return !Application.HasQuit;
	}

	static void PrintScreen()
	{
		Console.WriteLine("---- screen at " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		PrintActive(NMenuManager.Manager.transform, "Menus");
		foreach (GUI.Drawing drawing in GUI.Drawn)
		{
			Console.WriteLine("GUI: " + drawing.image.width + "x" + drawing.image.height + " texture at " + drawing.position);
		}
	}

	/// <summary>
	/// Walks the tree depth first and prints each active child with its slash-joined path. An
	/// inactive child is skipped along with everything under it, so hidden menus don't print. Label
	/// text, slider value to two decimals, and image scale are appended when present.
	/// </summary>
	static void PrintActive(Transform parent, string path)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				string childPath = path + "/" + child.gameObject.name;
				UILabel label = child.GetComponent<UILabel>();
				UISlider slider = child.GetComponent<UISlider>();
				UITexture texture = child.GetComponent<UITexture>();
				string shown = label != null ? ": " + label.text : string.Empty;
				shown += slider != null ? " = " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty;
				shown += texture != null && texture.mainTexture != null ? " [image " + child.localScale + "]" : string.Empty;
				Console.WriteLine(childPath + shown);
				PrintActive(child, childPath);
			}
		}
	}
}
