// Stand-in for the Android device: reads the host's commands, one a line, from standard input
// and prints the top page after each (see Device).
using System;
using System.Collections.Generic;

namespace AndroidHost
{
	public static class Program
	{
		public static int Main (string [] args)
		{
			var settings = new Dictionary<string, string> ();
			string data = ".device";
			for (int i = 0; i < args.Length; i++) {
				var name = args [i].TrimStart ('-');
				// a setting without a value (--cognex) is a switch
				var value = i + 1 < args.Length && !args [i + 1].StartsWith ("--") ? args [++i] : "true";
				if (name == "data")
					data = value;
				else
					settings [name] = value;
			}

			var device = new Device (data, settings);
			Console.WriteLine (device.Start ());
			string line;
			while ((line = Console.ReadLine ()) != null) {
				if (line.Trim ().Length == 0)
					continue;
				Console.WriteLine ("> " + line);
				var screen = device.Execute (line);
				if (screen == null)
					break;
				Console.WriteLine (screen);
			}
			device.Stop ();
			return 0;
		}
	}
}
