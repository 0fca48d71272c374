using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the program: a fresh Global, saved data in a folder of its own (or the same one for a
/// restart), the example host on "title", and all it prints.
/// </summary>
public class Run
{
	public readonly string data;
	readonly StringWriter printed = new StringWriter();
	readonly Host host;

	/// <param name="prefs">Saved PlayerPrefs, as "Key=1 Other=0".</param>
	/// <param name="config">The ad config the first address serves; none when null.</param>
	public Run(string prefs = "", string config = null, string data = null)
	{
		this.data = data ?? Directory.CreateTempSubdirectory("game").FullName;
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", this.data);
		foreach (string pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		ConfigServer.Serve(config);
		Console.SetOut(printed);
		Global.getInstace = new Global();
		host = new Host();
	}

	public Run Do(params string[] commands)
	{
		foreach (string command in commands)
			host.Execute(command);
		return this;
	}

	public Run Restart() { return new Run(data: data); }

	public string Printed { get { return printed.ToString(); } }
	public int Count(string line) { return Printed.Split('\n').Count(l => l.TrimEnd() == line); }
	public string Scene { get { return Application.loadedLevelName; } }

	/// <summary>The texts on screen, as the host's show prints them.</summary>
	public string Texts { get { return host.Show().Split('\n')[1]; } }

	/// <summary>The board rows, top row first, as the host's show prints them.</summary>
	public string[] Board { get { return host.Show().Split('\n').Skip(2).Where(l => l != "").ToArray(); } }

	public static T Script<T>() where T : Component { return GameObject.Find("Main Camera").GetComponent<T>(); }
	public static int Named(string name) { return Engine.Objects.Count(go => go.name == name); }

	/// <summary>From the title through the level select to level NUMBER, with every level unlocked.</summary>
	public static Run Level(int number, string prefs = "")
	{
		Run run = new Run("LastUnlockLevel=100 " + prefs).Do("tap backPlay");
		for (int page = 0; page < (number - 1) / 25; page++)
			run.Do("tap next");
		return run.Do("tap " + number);
	}

	/// <summary>Level 2's solution: blast the wall at 2,2, then bring the crate round and down.</summary>
	public static readonly string[] SolveLevel2 = { "tap BombButton", "drag bomb 2 2", "swipe right", "swipe up", "swipe right",
		"swipe up", "swipe left", "swipe up", "swipe left", "swipe down", "swipe down", "wait 1.5" };
}

/// <summary>
/// A proxy on this machine for the ad-config downloads, so no run leaves it: it serves the config
/// for the code's first address when one is set, and refuses all else.
/// </summary>
public static class ConfigServer
{
	static string config;
	public static readonly List<string> Requests = new List<string>();

	static ConfigServer()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(() => { while (true) Answer(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
	}

	public static void Serve(string text)
	{
		config = text;
		lock (Requests) Requests.Clear();
	}

	static void Answer(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream);
			string request = reader.ReadLine();
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			lock (Requests) Requests.Add(request);
			string body = request.StartsWith("GET http://config.example/") ? config : null;
			string answer = body == null ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n"
				: "HTTP/1.1 200 OK\r\nContent-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\n";
			stream.Write(Encoding.UTF8.GetBytes(answer + "Connection: close\r\n\r\n" + body));
		}
	}
}
