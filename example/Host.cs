using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part: starts the game on "title" and turns typed commands into input and frames
/// (tap NAME, swipe up|down|left|right, drag NAME X Y, key escape, wait SECONDS, show).
/// </summary>
public class Host
{
	GameObject camera;

	public Host()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.LoadLevel("title");
		Report();
		Frames(3);
	}

	public void Execute(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length == 0 ? "" : words[0];
		int x = 0, y = 0;
		float seconds;
		if (command == "tap" && words.Length == 2)
			Tap(Find(words[1]));
		else if (command == "swipe" && words.Length == 2)
			Swipe(words[1]);
		else if (command == "drag" && words.Length == 4 && int.TryParse(words[2], out x) && int.TryParse(words[3], out y))
			Drag(Find(words[1]), x, y);
		else if (line.Trim() == "key escape")
		{
			Engine.PressKey(KeyCode.Escape);
			Frames(1);
		}
		else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Frames((int)Math.Round(seconds / Engine.deltaTime));
		else if (line.Trim() == "show")
			Console.Write(Show());
		else if (command != "")
			Console.WriteLine("unknown command: " + line);
		Frames(3);
	}

	/// <summary>
	/// The object of that name, else a clone of it, else a level tile showing that number.
	/// </summary>
	GameObject Find(string name)
	{
		GameObject found = Engine.Objects.FirstOrDefault(go => go.name == name)
			?? Engine.Objects.FirstOrDefault(go => go.name == name + "(Clone)")
			?? Engine.Objects.FirstOrDefault(go => go.name.StartsWith("Level") && ((TextMesh)go.GetComponentInChildren(typeof(TextMesh))).text == name);
		if (found == null)
			Console.WriteLine("nothing named " + name);
		return found;
	}

	static Vector3 OnScreen(Vector3 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	void Tap(GameObject go)
	{
		if (go == null)
			return;
		Engine.Press(OnScreen(go.transform.position));
		Frames(1);
		Engine.Release();
		Frames(1);
	}

	/// <summary>A press on the swipe area, a move of one and a half swipe thresholds, a release.</summary>
	void Swipe(string direction)
	{
		GameObject area = Engine.Objects.FirstOrDefault(go => go.GetComponent<PlayerMovement>() != null);
		if (area == null)
		{
			Console.WriteLine("nothing to swipe here");
			return;
		}
		Vector3 from = OnScreen(area.transform.position);
		float dx = 1.5f * (Screen.width / 14), dy = 1.5f * (Screen.height / 24);
		Vector3 by = direction == "up" ? new Vector3(0, dy) : direction == "down" ? new Vector3(0, -dy)
			: direction == "left" ? new Vector3(-dx, 0) : direction == "right" ? new Vector3(dx, 0) : Vector3.zero;
		Engine.Press(from);
		Frames(1);
		Engine.MoveMouse(from + by);
		Frames(1);
		Engine.Release();
		Frames(1);
	}

	/// <summary>A press on the object, a move onto board cell x,y, a release.</summary>
	void Drag(GameObject go, int x, int y)
	{
		GameObject[,] cells = Board<GameObject>("_arrayOfShapes");
		if (go == null || cells == null || x < 0 || y < 0 || x >= cells.GetLength(0) || y >= cells.GetLength(1))
		{
			Console.WriteLine("no cell " + x + "," + y + " to drag to");
			return;
		}
		Engine.Press(OnScreen(go.transform.position));
		Frames(1);
		Engine.MoveMouse(OnScreen(cells[x, y].transform.position));
		Frames(2);
		Engine.Release();
		Frames(1);
	}

	/// <summary>A board array of the scene's GamePlay or Animations script, on "Main Camera".</summary>
	static T[,] Board<T>(string field)
	{
		GameObject camera = GameObject.Find("Main Camera");
		MonoBehaviour play = camera == null ? null : (MonoBehaviour)camera.GetComponent<GamePlay>() ?? camera.GetComponent<Animations>();
		return play == null ? null : (T[,])play.GetType().GetField(field).GetValue(play);
	}

	/// <summary>The scene, its texts, and the board rows top row first in the level characters.</summary>
	public string Show()
	{
		StringBuilder s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		string[] texts = Engine.Objects.SelectMany(Texts).Where(t => t != "").ToArray();
		s.Append("texts: " + string.Join(" | ", texts) + "\n");
		char[,] board = Board<char>("playfield");
		for (int y = board == null ? -1 : board.GetLength(1) - 1; y >= 0; y--)
		{
			for (int x = 0; x < board.GetLength(0); x++)
				s.Append(board[x, y]);
			s.Append("\n");
		}
		return s.ToString();
	}

	static string[] Texts(GameObject go)
	{
		TextMesh mesh = go.GetComponent<TextMesh>();
		UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
		return new[] { mesh == null ? "" : mesh.text, text == null ? "" : text.text };
	}

	/// <summary>Runs frames, printing each scene change; none once the game has quit.</summary>
	public void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitRequested; i++)
		{
			Engine.Frame();
			Report();
		}
	}

	/// <summary>Each scene has its own "Main Camera": a new one means a scene was loaded.</summary>
	void Report()
	{
		if (GameObject.Find("Main Camera") != camera)
		{
			camera = GameObject.Find("Main Camera");
			Console.WriteLine("[scene " + Application.loadedLevelName + "]");
		}
	}
}
