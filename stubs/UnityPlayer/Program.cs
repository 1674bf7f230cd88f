// Stand-in for the Unity player: starts the game at scene rogo (or --scene NAME) and reads commands
// from standard input or from a file named on the command line.
using System;
using System.IO;

namespace UnityPlayer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "rogo";
			TextReader input = Console.In;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
				else input = new StreamReader(args[i]);
			}
			Player player = new Player(Console.Out);
			player.Start(scene);
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (!player.Run(line)) break;
			}
			player.Quit();
			return 0;
		}
	}
}
