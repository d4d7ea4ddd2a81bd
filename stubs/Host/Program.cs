// The start: stands in for the Unity player. It loads the boot scene, then reads typed commands from standard input
// (one a line; see README) until `quit` or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		HostRunner.Boot();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.Write(HostRunner.Command(line));
			Console.Out.Flush();
		}
		if (!Engine.QuitRequested) HostRunner.Command("quit");
		return 0;
	}
}
