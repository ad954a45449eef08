// Starts the game in level 0 and plays the host's part: one command a line on standard input.
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			var host = new Host();
			Console.WriteLine(Host.Help);
			Console.WriteLine(host.View());
			Console.WriteLine(host.Describe());
			string line;
			while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line == "") continue;
				if (line == "quit") break;
				Console.WriteLine("> " + line);
				Console.WriteLine(host.Run(line));
			}
		}
	}
}
