// The start: does the Unity player's part (the two scenes, frames of 0.1 s of game time) and the native Android
// layer's part (UnitySendMessage into the scripts), one command a line from standard input or a file.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Seconds of game time passed to Engine.Frame per step; Wait turns a duration into a count of
	/// these steps.
	/// </summary>
	public const float frameTime = 0.1f;

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Boot();
		// A path argument makes the host read commands from that file instead of standard input.
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		// Reading stops at end of input, or once Engine.quit is set even with lines left; each
		// command's output is written as soon as it runs.
		while (!Engine.quit && (line = input.ReadLine()) != null)
			Console.Write(Run(line));
	}

	/// <summary>Registers the scenes and loads scene 0, as the player does at launch.</summary>
	public static void Boot()
	{
		Engine.Reset();
		Engine.RegisterScene(0, () => Add("LoadingUI", typeof(LoadingUI)));
		// BuildMain is only registered here; Boot builds just scene 0.
		Engine.RegisterScene(1, BuildMain);
		Engine.BuildScene(0);
	}

	/// <summary>The main scene's objects and scripts, as the .unity scene holds them.</summary>
	static void BuildMain()
	{
		// A root object is made by the first Add that names it, so HomePageUI needs no Add of its
		// own before HomePageUI/Room.
		Add("InitGame", typeof(InitGame));
		Add("SmartFoxCallBack", typeof(SmartFoxCallBack));
		Add("Encryption", typeof(Encryption));
		Add("PhoneStrike", typeof(PhoneStrike));
		Add("AsyncImageDownload", typeof(AsyncImageDownload));
		Add("HomePageUI/Room", typeof(RoomList));
		// Objects set inactive here start hidden; handlers such as JsonParse.showGameUI switch
		// them on later.
		Add("HomePageUI/Room/SearchRoom", typeof(SearchRoomUI)).SetActive(false);
		Add("HomePageUI/CreateRoom", typeof(NewCreateRoomUI)).SetActive(false);
		Add("HomePageUI/Silver_Explain", typeof(SilverExplainUI)).SetActive(false);
		Add("HomePageUI/HomePageOnClick", typeof(HomePageOnClick));
		Add("HomePageUI/Room/CreateRoom_Button", typeof(UIButton)).GetComponent<UIButton>().normalSprite = "button_establish";
		Add("HomePageUI/Message");
		Add("HomePageUI/Matching").SetActive(false);
		Add("HomePageUI/GameModeShow").SetActive(false);
		Add("HomePageUI/WaitPlayerSelect", typeof(WaitPlayerSelectUI)).SetActive(false);
		Add("HomePageUI/Pause", typeof(PauseUI)).SetActive(false);
		Add("ScrollView/Room/Grid");
		Add("GameUI", typeof(GameUI)).SetActive(false);
		Add("GameUI/GameUI/Free_Button/Free_Button_Sprite", typeof(AnimationSprite)).GetComponent<UISprite>().atlas.spriteList.AddRange(new string[] { "free_1", "free_2", "free_3" });
		Add("SpectatorUI", typeof(SpectatorGameUI)).SetActive(false);
		Add("GameoverUI", typeof(GameOverUI)).SetActive(false);
		Add("GameoverUI/Success", typeof(SuccessUI));
		Add("GameoverUI/WaitAgain", typeof(WaitPlayerSelectAgainGame)).SetActive(false);
		Add("OtherUI/PlayerInfo").SetActive(false);
		Add("OtherUI/Spectator", typeof(SpectatorList)).SetActive(false);
		Add("BuyToApp");
		Add("Notice/JoinMemoryRoom", typeof(JoinMemoryRoomUI)).SetActive(false);
		Add("NoviceCourse", typeof(NoviceCourse)).SetActive(false);
		Add("Toast", typeof(Toast)).SetActive(false);
		Add("WorldNotice/Label", typeof(WorldMessage)).SetActive(false);
		// Sixteen balls, Ball_0 to Ball_15; OnClick treats Ball_0 as the cue ball.
		for (int i = 0; i < 16; i++)
		{
			// The balls start in a row along z, one diameter apart at height 0.83: Ball_3 sits at
			// z = 3 × Config.ballDiameter.
			Add("Table/Ball_" + i, typeof(Ball)).transform.position = new Vector3(0, 0.83f, i * Config.ballDiameter);
			// Each ball's Sound child carries GameSound and AudioSource; OnClick.strike plays the
			// cue sound through Ball_0's, and show lists its clip and volume.
			Add("Table/Ball_" + i + "/Sound", typeof(GameSound), typeof(AudioSource));
		}
		Add("Cue").SetActive(false);
		Add("XuanDing");
		Add("BluetoothLE", typeof(BluetoothLE));
		Add("OnClick", typeof(OnClick));
		Add("Line", typeof(Line));
	}

	static GameObject Add(string path, params Type[] scripts)
	{
		// The path splits into at most two parts: "Table/Ball_3/Sound" gives the root "Table" and
		// the rest "Ball_3/Sound".
		string[] parts = path.Split(new char[] { '/' }, 2);
		GameObject go = GameObject.Find(parts[0]) ?? new GameObject(parts[0]);
		if (parts.Length > 1)
			go = go.transform.Find(parts[1]).gameObject;
		// Scripts are added in the order given.
		foreach (Type script in scripts)
			go.AddComponent(script);
		return go;
	}

	/// <summary>The object at a path: the first part names a scene root, the rest its children (made blank where the scene has none).</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split(new char[] { '/' }, 2);
		GameObject root = GameObject.Find(parts[0]);
		// A missing root throws, and Run turns the exception into its message, "no object" plus
		// the name.
		if (root == null)
			throw new ArgumentException("no object " + parts[0]);
		return parts.Length > 1 ? root.transform.Find(parts[1]).gameObject : root;
	}

	public static void Wait(float seconds)
	{
		// The frame count is seconds / 0.1, rounded half to even: 1 runs 10 frames, while both
		// 0.15 and 0.25 run 2. The loop stops early once Engine.quit is set.
		for (int i = 0; i < Math.Round(seconds / frameTime) && !Engine.quit; i++)
			Engine.Frame(frameTime);
	}

	/// <summary>Runs one command; returns what it prints.</summary>
	public static string Run(string line)
	{
		// The line splits into at most four words, so the last one keeps its spaces: "send Obj
		// Method x y" gives words[3] = "x y".
		string[] words = line.Trim().Split(new char[] { ' ' }, 4);
		try
		{
			switch (words[0])
			{
				// Blank lines and lines that are just # print nothing.
				case "":
				case "#":
					break;
				case "wait":
					// Parsed with the invariant culture, so the wait must be written as 0.5, not
					// 0,5.
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "send":
					// The method gets the rest of the line as one string, or an empty string when
					// there is none.
					Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : "");
					break;
				case "click":
					// click passes a child object as the argument: a fourth word Grid after
					// OtherUI/Spectator passes OtherUI/Spectator/Grid, and with no fourth word the
					// argument is null.
					Find(words[1]).SendMessage(words[2], words.Length > 3 ? Find(words[1] + "/" + words[3]) : null);
					break;
				case "tap":
					// tap invokes the onClick delegate held by the object's UIEventListener, with
					// the object itself as argument, as OnClick's ball handlers expect.
					Find(words[1]).GetComponent<UIEventListener>().onClick(Find(words[1]));
					break;
				case "type":
					// The line is split again into three parts so the typed text keeps all its
					// spaces; with no text, the input is set to empty.
					string[] typed = line.Trim().Split(new char[] { ' ' }, 3);
					Find(typed[1]).GetComponent<UIInput>().value = typed.Length > 2 ? typed[2] : "";
					break;
				case "show":
					StringBuilder text = new StringBuilder();
					Show(Find(words[1]), words[1], "", text);
					// show returns its own output, skipping the empty return below.
					return text.ToString();
				default:
					// Reached for any word that is not a listed command; a word such as "#note"
					// still counts as a comment.
					if (!words[0].StartsWith("#"))
						return "unknown command: " + line + "\n";
					break;
			}
		}
		catch (Exception e)
		{
			// Any failure, such as a missing argument, a bad number or an unknown object, becomes
			// one line of output and the loop goes on.
			return e.Message + "\n";
		}
		return "";
	}

	static void Show(GameObject go, string name, string indent, StringBuilder text)
	{
		// One line per object: the given name, then " (inactive)" by the object's own flag only,
		// so a child of a hidden parent can still show as active.
		text.Append(indent).Append(name).Append(go.activeSelf ? "" : " (inactive)");
		foreach (UILabel label in go.GetComponents<UILabel>())
			text.Append(" label=\"").Append(label.text).Append('"');
		foreach (UISprite sprite in go.GetComponents<UISprite>())
			text.Append(" sprite=").Append(sprite.spriteName);
		foreach (UIProgressBar bar in go.GetComponents<UIProgressBar>())
			text.Append(" progress=").Append(bar.value.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (UIInput input in go.GetComponents<UIInput>())
			text.Append(" input=\"").Append(input.value).Append('"');
		foreach (UITexture texture in go.GetComponents<UITexture>())
			text.Append(" texture=").Append(texture.mainTexture == null ? "none" : texture.mainTexture.name);
		// lineDirection is printed only while nonzero, such as after strike.
		foreach (Ball ball in go.GetComponents<Ball>())
			if (ball.ballModel.lineDirection.magnitude > 0)
				text.Append(" lineDirection=").Append(ball.ballModel.lineDirection);
		foreach (AudioSource audio in go.GetComponents<AudioSource>())
			text.Append(" clip=").Append(audio.clip == null ? "none" : audio.clip.name).Append(" volume=").Append(audio.volume.ToString("0.00", CultureInfo.InvariantCulture)).Append(audio.isPlaying ? " playing" : "");
		text.Append('\n');
		// Children follow their parent, indented two more spaces per level, and are named by their
		// own name rather than by the full path.
		for (int i = 0; i < go.transform.childCount; i++)
			Show(go.transform.GetChild(i).gameObject, go.transform.GetChild(i).gameObject.name, indent + "  ", text);
	}
}
