using System;
using UnityEngine;

/// <summary>
/// Starts the game on "title" and reads one command a line until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			host.Execute(line);
	}
}
