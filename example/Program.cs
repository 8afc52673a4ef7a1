/*
 * The start: builds the scene, starts it and reads commands from standard input (see Host).
 * Options: --size WIDTHxHEIGHT (default 1080x1920), --debug (a debug build), --prefs FILE (default:
 * one file in the user's config folder, kept between runs).
 */
using System;
using System.IO;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int width = 1080, height = 1920;
			bool debug = false;
			string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "escape-game", "prefs.txt");
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--size":
						var wh = args[++i].Split('x');
						width = int.Parse(wh[0]);
						height = int.Parse(wh[1]);
						break;
					case "--debug": debug = true; break;
					case "--prefs": prefs = args[++i]; break;
					default:
						Console.Error.WriteLine("usage: Example [--size WIDTHxHEIGHT] [--debug] [--prefs FILE]");
						return 2;
				}
			}
			var host = Host.Start(prefs, width, height, debug);
			Console.Write(host.State());
			string line;
			while (!host.Ended && (line = Console.ReadLine()) != null)
				Console.Write(host.Run(line));
			if (!host.Ended) host.Run("quit");
			return 0;
		}
	}
}
